// Stands in for the Android host: Android.Views and Android.Widget (the views the screens use) and layout inflation.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Android.Content;
using Android.Host;

namespace Android.Views
{
    public class ContextThemeWrapper : ContextWrapper
    {
    }

    public enum ViewStates
    {
        Visible = 0,
        Invisible = 4,
        Gone = 8
    }

    public interface IViewParent
    {
    }

    public class View : Java.Lang.Object
    {
        public const int NoId = -1;

        public View(Context context)
        {
            Context = context;
        }

        public Context Context { get; }
        public int Id { get; set; } = NoId;
        public ViewStates Visibility { get; set; }
        public bool Enabled { get; set; } = true;
        public IViewParent Parent { get; internal set; }

        /// <summary>True when a screen added this view to its parent (AddView), as list items are.</summary>
        internal bool AddedByScreen;

        public event EventHandler Click;

        public virtual bool PerformClick()
        {
            if (Click == null)
            {
                return false;
            }
            Click(this, EventArgs.Empty);
            return true;
        }

        public View FindViewById(int id) => FindViewTraversal(id);

        public T FindViewById<T>(int id) where T : View => (T)FindViewTraversal(id);

        internal virtual View FindViewTraversal(int id) => id == Id ? this : null;
    }

    public class ViewGroup : View, IViewParent
    {
        private readonly List<View> _children = new List<View>();

        public ViewGroup(Context context) : base(context)
        {
        }

        public int ChildCount => _children.Count;

        public View GetChildAt(int index) => index >= 0 && index < _children.Count ? _children[index] : null;

        public void AddView(View child) => AddView(child, -1);

        public void AddView(View child, int index)
        {
            Attach(child, index);
            child.AddedByScreen = true;
        }

        internal void Attach(View child, int index = -1)
        {
            if (child.Parent != null)
            {
                throw new Java.Lang.IllegalStateException("The specified child already has a parent. You must call removeView() on the child's parent first.");
            }
            _children.Insert(index < 0 ? _children.Count : index, child);
            child.Parent = this;
        }

        public void RemoveView(View view)
        {
            if (_children.Remove(view))
            {
                view.Parent = null;
                view.AddedByScreen = false;
            }
        }

        public void RemoveAllViews()
        {
            foreach (var child in _children.ToList())
            {
                RemoveView(child);
            }
        }

        internal override View FindViewTraversal(int id) => base.FindViewTraversal(id) ?? _children.Select(c => c.FindViewTraversal(id)).FirstOrDefault(v => v != null);
    }

    /// <summary>
    /// Builds views from &lt;app dir&gt;/Resources/layout/&lt;name&gt;.xml: element names are view classes (Android.Widget,
    /// Android.Views or a full app class name; other names become ViewGroup/View), android:id="@+id/x" is Resource.Id.x,
    /// android:text/hint are literals or @string/x; also visibility, enabled, checked, progress, max and &lt;include layout&gt;.
    /// </summary>
    public class LayoutInflater : Java.Lang.Object
    {
        private static readonly XNamespace AndroidNs = "http://schemas.android.com/apk/res/android";

        private LayoutInflater(Context context)
        {
            Context = context;
        }

        public Context Context { get; }

        public static LayoutInflater From(Context context) => new LayoutInflater(context);

        public View Inflate(int resource, ViewGroup root) => Inflate(resource, root, root != null);

        public View Inflate(int resource, ViewGroup root, bool attachToRoot)
        {
            var view = Build(XDocument.Load(AndroidHost.Resources.LayoutFile(resource)).Root);
            if (root != null && attachToRoot)
            {
                root.AddView(view);
                return root;
            }
            return view;
        }

        private static string Attr(XElement element, string name) => (string)(element.Attribute(AndroidNs + name) ?? element.Attribute(name));

        private View Build(XElement element)
        {
            var resources = AndroidHost.Resources;
            if (element.Name.LocalName == "include")
            {
                // The include tag's own attributes are applied through ApplyAttributes here, so
                // its enabled, text, checked and progress values are set as well; Android lets an
                // include override only id, visibility and layout_ attributes.
                var included = Inflate(resources.GetIdentifier(((string)element.Attribute("layout")).TrimStart('@'), null, null), null, false);
                ApplyAttributes(included, element);
                return included;
            }
            var view = (View)Activator.CreateInstance(ViewType(element), Context);
            ApplyAttributes(view, element);
            foreach (var child in element.Elements())
            {
                ((ViewGroup)view).Attach(Build(child));
            }
            return view;
        }

        private static Type ViewType(XElement element)
        {
            var name = element.Name.LocalName;
            var type = name.Contains('.')
                ? AndroidHost.ResourceType.Assembly.GetType(name)
                : typeof(View).Assembly.GetType("Android.Widget." + name) ?? typeof(View).Assembly.GetType("Android.Views." + name)
                    ?? typeof(View).Assembly.GetType("Android.Webkit." + name);
            if (type != null && typeof(View).IsAssignableFrom(type))
            {
                return type;
            }
            // An element name that matches no View type becomes a plain ViewGroup or View in this
            // stub, whereas Android's inflater throws an InflateException for an unknown class.
            return element.HasElements ? typeof(ViewGroup) : typeof(View);
        }

        private void ApplyAttributes(View view, XElement element)
        {
            var resources = AndroidHost.Resources;
            var id = Attr(element, "id");
            if (id != null)
            {
                var name = id.Substring(id.IndexOf('/') + 1);
                view.Id = resources.GetIdentifier(name, "id", null);
                if (view.Id == 0)
                {
                    throw new InvalidOperationException("Layout id '" + name + "' is not in Resource.Id");
                }
            }
            string Text(string attribute)
            {
                var value = Attr(element, attribute);
                return value != null && value.StartsWith("@string/") ? resources.GetString(resources.GetIdentifier(value.Substring(8), "string", null)) : value;
            }
            switch (Attr(element, "visibility"))
            {
                case "gone": view.Visibility = ViewStates.Gone; break;
                case "invisible": view.Visibility = ViewStates.Invisible; break;
            }
            view.Enabled = Attr(element, "enabled") != "false";
            if (view is Widget.TextView textView)
            {
                textView.Text = Text("text") ?? "";
                textView.Hint = Text("hint");
            }
            if (view is Widget.CompoundButton button)
            {
                button.Checked = Attr(element, "checked") == "true";
            }
            if (view is Widget.ProgressBar bar)
            {
                bar.Max = int.Parse(Attr(element, "max") ?? "100");
                bar.Progress = int.Parse(Attr(element, "progress") ?? "0");
            }
        }
    }
}

namespace Android.Text
{
    public class TextChangedEventArgs : EventArgs
    {
        internal TextChangedEventArgs()
        {
        }
    }
}

namespace Android.Widget
{
    using Android.Views;

    public class TextView : View
    {
        private string _text = "";

        public TextView(Context context) : base(context)
        {
        }

        public string Text
        {
            get => _text;
            set
            {
                var before = _text;
                _text = value ?? "";
                // The event is raised only when the text differs; Android's setText notifies text
                // watchers even when the new text equals the old one.
                if (before != _text)
                {
                    TextChanged?.Invoke(this, new global::Android.Text.TextChangedEventArgs());
                }
            }
        }

        public string Hint { get; set; }

        public event EventHandler<global::Android.Text.TextChangedEventArgs> TextChanged;

        public void SetText(int resid) => Text = Context.GetString(resid);
    }

    public class Button : TextView
    {
        public Button(Context context) : base(context)
        {
        }
    }

    public class EditText : TextView
    {
        public EditText(Context context) : base(context)
        {
        }
    }

    public class CompoundButton : Button
    {
        private bool _checked;

        public CompoundButton(Context context) : base(context)
        {
        }

        public class CheckedChangeEventArgs : EventArgs
        {
            public CheckedChangeEventArgs(bool isChecked)
            {
                IsChecked = isChecked;
            }

            public bool IsChecked { get; }
        }

        public event EventHandler<CheckedChangeEventArgs> CheckedChange;

        public bool Checked
        {
            get => _checked;
            set
            {
                if (_checked != value)
                {
                    _checked = value;
                    CheckedChange?.Invoke(this, new CheckedChangeEventArgs(value));
                }
            }
        }

        public void Toggle() => Checked = !Checked;

        public override bool PerformClick()
        {
            Toggle();
            base.PerformClick();
            // Always reports true in this stub; Android's CompoundButton returns what the base
            // PerformClick returned, so without a click listener it gives false.
            return true;
        }
    }

    public class CheckBox : CompoundButton
    {
        public CheckBox(Context context) : base(context)
        {
        }
    }

    public class Switch : CompoundButton
    {
        public Switch(Context context) : base(context)
        {
        }
    }

    public class ImageView : View
    {
        public ImageView(Context context) : base(context)
        {
        }

        public int ImageResource { get; private set; }

        public void SetImageResource(int resId) => ImageResource = resId;
    }

    public class ProgressBar : View
    {
        public ProgressBar(Context context) : base(context)
        {
        }

        /// <summary>
        /// Stored as given; Android's ProgressBar clamps progress to the range 0..Max.
        /// </summary>
        public int Progress { get; set; }
        public int Max { get; set; } = 100;
    }

    public class LinearLayout : ViewGroup
    {
        public LinearLayout(Context context) : base(context)
        {
        }
    }

    public class FrameLayout : ViewGroup
    {
        public FrameLayout(Context context) : base(context)
        {
        }
    }
}
