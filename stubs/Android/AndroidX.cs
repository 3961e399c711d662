// Stands in for the Android host: the AndroidX (Core, Fragment, AppCompat, Media) members the app uses.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Host;
using Android.OS;
using Android.Views;

namespace AndroidX.Core.App
{
    public class NotificationCompat : Java.Lang.Object
    {
        public const int VisibilityPublic = 1;

        public class Style : Java.Lang.Object
        {
        }

        public class BigTextStyle : Style
        {
            /// <summary>
            /// The text is dropped; AndroidX keeps it and shows it when the notification is
            /// expanded.
            /// </summary>
            public BigTextStyle BigText(string cs) => this;
        }

        public class Action : Java.Lang.Object
        {
            /// <summary>
            /// The icon is not stored, unlike AndroidX, which keeps it on the action.
            /// </summary>
            public Action(int icon, string title, PendingIntent intent)
            {
                Title = title;
                ActionIntent = intent;
            }

            public string Title { get; }
            public PendingIntent ActionIntent { get; }

            public class Builder : Java.Lang.Object
            {
                private readonly Action _action;

                public Builder(int icon, string title, PendingIntent intent)
                {
                    _action = new Action(icon, title, intent);
                }

                public Action Build() => _action;
            }
        }

        /// <summary>Records what is set; Build copies it into a Notification.</summary>
        public class Builder : Java.Lang.Object
        {
            private readonly Notification _n = new Notification();

            public Builder(Context context, string channelId)
            {
                MContext = context;
                _n.ChannelId = channelId;
            }

            public Context MContext { get; }
            public IList<Action> MActions { get; } = new List<Action>();

            public Builder SetContentTitle(string title) { _n.Title = title; return this; }
            public Builder SetContentText(string text) { _n.Text = text; return this; }
            public Builder SetContentIntent(PendingIntent intent) { _n.ContentIntent = intent; return this; }
            public Builder SetDeleteIntent(PendingIntent intent) { _n.DeleteIntent = intent; return this; }
            public Builder SetAutoCancel(bool autoCancel) { _n.AutoCancel = autoCancel; return this; }
            public Builder SetOngoing(bool ongoing) { _n.Ongoing = ongoing; return this; }
            public Builder SetCategory(string category) { _n.Category = category; return this; }
            public Builder AddAction(Action action) { MActions.Add(action); return this; }
            /// <summary>
            /// This and the setters after it record nothing, so style, icons, vibration, priority,
            /// visibility, lights, ticker and defaults never reach Build, while AndroidX stores
            /// each of them in the notification.
            /// </summary>
            public Builder SetStyle(Style style) => this;
            public Builder SetSmallIcon(int icon) => this;
            public Builder SetLargeIcon(Bitmap icon) => this;
            public Builder SetVibrate(long[] pattern) => this;
            public Builder SetPriority(int priority) => this;
            public Builder SetShowWhen(bool show) => this;
            public Builder SetVisibility(int visibility) => this;
            public Builder SetOnlyAlertOnce(bool onlyAlertOnce) => this;
            public Builder SetLights(int argb, int onMs, int offMs) => this;
            public Builder SetTicker(string tickerText) => this;
            public Builder SetDefaults(int defaults) => this;

            public Notification Build() => new Notification
            {
                ChannelId = _n.ChannelId, Title = _n.Title, Text = _n.Text, ContentIntent = _n.ContentIntent, DeleteIntent = _n.DeleteIntent,
                AutoCancel = _n.AutoCancel, Ongoing = _n.Ongoing, Category = _n.Category, Actions = MActions.ToList()
            };
        }
    }

    public class NotificationManagerCompat : Java.Lang.Object
    {
        private readonly NotificationManager _manager;

        private NotificationManagerCompat(NotificationManager manager)
        {
            _manager = manager;
        }

        public static NotificationManagerCompat From(Context context) => new NotificationManagerCompat(NotificationManager.FromContext(context));

        public void CancelAll() => _manager.CancelAll();
    }

    public class ActivityOptionsCompat : Java.Lang.Object
    {
        /// <summary>
        /// The animation ids are ignored and ToBundle gives an empty bundle, whereas AndroidX
        /// carries the enter and exit animations in it.
        /// </summary>
        public static ActivityOptionsCompat MakeCustomAnimation(Context context, int enterResId, int exitResId) => new ActivityOptionsCompat();

        public Bundle ToBundle() => new Bundle();
    }
}

namespace AndroidX.Core.Content
{
    public class ContextCompat : Java.Lang.Object
    {
        public static int GetColor(Context context, int id) => context.Resources.GetColorValue(id);

        public static void StartActivity(Context context, Intent intent, Bundle options) => context.StartActivity(intent, options);
    }
}

namespace AndroidX.Media.App
{
    public class NotificationCompat : Java.Lang.Object
    {
        public class MediaStyle : AndroidX.Core.App.NotificationCompat.Style
        {
            /// <summary>
            /// These setters store nothing; AndroidX records the session token, cancel button and
            /// compact-view actions for the media notification.
            /// </summary>
            public MediaStyle SetMediaSession(Android.Support.V4.Media.Session.MediaSessionCompat.Token token) => this;
            public MediaStyle SetShowCancelButton(bool show) => this;
            public MediaStyle SetCancelButtonIntent(PendingIntent pendingIntent) => this;
            public MediaStyle SetShowActionsInCompactView(params int[] actions) => this;
        }
    }
}

namespace AndroidX.Fragment.App
{
    /// <summary>A part of a screen inside a container view of its activity; it follows the activity's lifecycle.</summary>
    public class Fragment : Java.Lang.Object
    {
        internal int State;
        internal ViewGroup Container;

        public Bundle Arguments { get; set; }
        public FragmentActivity Activity { get; internal set; }
        public Context Context => Activity;
        public View View { get; private set; }
        public int Id { get; internal set; }
        /// <summary>
        /// Answers even while the fragment is detached; AndroidX takes the resources from the
        /// fragment's context and throws IllegalStateException without one.
        /// </summary>
        public Android.Content.Res.Resources Resources => AndroidHost.Resources;

        public string GetString(int resId) => Resources.GetString(resId);

        public virtual void OnAttach(Context context) { }
        public virtual void OnCreate(Bundle savedInstanceState) { }
        public virtual View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) => null;
        public virtual void OnViewCreated(View view, Bundle savedInstanceState) { }
        public virtual void OnStart() { }
        public virtual void OnResume() { }
        public virtual void OnPause() { }
        public virtual void OnStop() { }
        public virtual void OnDestroyView() { }
        public virtual void OnDestroy() { }
        public virtual void OnDetach() { }

        /// <summary>Steps the fragment to a state: 0 detached, 1 created with its view, 2 started, 3 resumed.</summary>
        internal void MoveTo(int target)
        {
            while (State < target)
            {
                if (State == 0)
                {
                    OnAttach(Activity);
                    // No saved state is ever passed: OnCreate, OnCreateView and OnViewCreated
                    // always get null, whereas AndroidX hands them the bundle saved before the
                    // activity was recreated.
                    OnCreate(null);
                    View = OnCreateView(LayoutInflater.From(Activity), Container, null);
                    if (View != null)
                    {
                        Container.Attach(View);
                        OnViewCreated(View, null);
                    }
                }
                else if (State == 1) OnStart();
                else OnResume();
                State++;
            }
            while (State > target)
            {
                if (State == 3) OnPause();
                else if (State == 2) OnStop();
                else
                {
                    OnDestroyView();
                    Container?.RemoveView(View);
                    View = null;
                    OnDestroy();
                    OnDetach();
                }
                State--;
            }
        }
    }

    public class FragmentActivity : Android.App.Activity
    {
        private FragmentManager _fragments;

        public FragmentManager SupportFragmentManager => _fragments ?? (_fragments = new FragmentManager(this));

        public override void OnBackPressed()
        {
            if (SupportFragmentManager.BackStackEntryCount > 0)
            {
                SupportFragmentManager.PopBackStack();
            }
            else
            {
                base.OnBackPressed();
            }
        }

        internal override void DispatchState(int state) => _fragments?.MoveTo(state);
    }

    public class FragmentManager : Java.Lang.Object
    {
        private readonly FragmentActivity _activity;
        private readonly List<Fragment> _added = new List<Fragment>();
        private readonly List<List<(bool add, Fragment fragment)>> _backStack = new List<List<(bool, Fragment)>>();
        private readonly List<FragmentTransaction> _pending = new List<FragmentTransaction>();
        private int _state;

        internal FragmentManager(FragmentActivity activity)
        {
            _activity = activity;
            _state = Math.Max(0, activity.State);
        }

        public IList<Fragment> Fragments => _added.ToList();
        public int BackStackEntryCount => _backStack.Count;

        public FragmentTransaction BeginTransaction() => new FragmentTransaction(this);

        internal void Enqueue(FragmentTransaction transaction)
        {
            _pending.Add(transaction);
            Looper.MainLooper.Post(() => ExecutePendingTransactions());
        }

        public bool ExecutePendingTransactions()
        {
            var pending = _pending.ToList();
            _pending.Clear();
            foreach (var transaction in pending)
            {
                Execute(transaction);
            }
            return pending.Count > 0;
        }

        /// <summary>Runs the replacements (each removes what its container holds); records them for the back stack.</summary>
        private void Execute(FragmentTransaction transaction)
        {
            if (_activity.IsDestroyed)
            {
                return;
            }
            var done = new List<(bool add, Fragment fragment)>();
            foreach (var op in transaction.Ops)
            {
                foreach (var fragment in _added.Where(f => f.Id == op.containerId).ToList())
                {
                    Detach(fragment);
                    done.Add((false, fragment));
                }
                op.fragment.Id = op.containerId;
                Attach(op.fragment);
                done.Add((true, op.fragment));
            }
            if (transaction.AddedToBackStack)
            {
                _backStack.Add(done);
            }
        }

        private void Attach(Fragment fragment)
        {
            fragment.Activity = _activity;
            fragment.Container = _activity.FindViewById<ViewGroup>(fragment.Id)
                ?? throw new Java.Lang.IllegalArgumentException("No view found for id 0x" + fragment.Id.ToString("x") + " for fragment " + fragment.GetType().Name);
            _added.Add(fragment);
            fragment.MoveTo(_state);
        }

        private void Detach(Fragment fragment)
        {
            fragment.MoveTo(0);
            _added.Remove(fragment);
            fragment.Activity = null;
        }

        public void PopBackStack() => Looper.MainLooper.Post(() => PopBackStackImmediate());

        public bool PopBackStackImmediate()
        {
            ExecutePendingTransactions();
            if (_backStack.Count == 0)
            {
                return false;
            }
            var ops = _backStack[_backStack.Count - 1];
            _backStack.RemoveAt(_backStack.Count - 1);
            foreach (var (add, fragment) in Enumerable.Reverse(ops))
            {
                if (add) Detach(fragment);
                else Attach(fragment);
            }
            return true;
        }

        internal void MoveTo(int state)
        {
            _state = Math.Max(0, state);
            foreach (var fragment in _added.ToList())
            {
                fragment.MoveTo(_state);
            }
        }
    }

    public class FragmentTransaction : Java.Lang.Object
    {
        private readonly FragmentManager _manager;

        internal FragmentTransaction(FragmentManager manager)
        {
            _manager = manager;
        }

        internal List<(int containerId, Fragment fragment)> Ops { get; } = new List<(int, Fragment)>();
        internal bool AddedToBackStack { get; private set; }

        public FragmentTransaction Replace(int containerViewId, Fragment fragment) { Ops.Add((containerViewId, fragment)); return this; }
        public FragmentTransaction AddToBackStack(string name) { AddedToBackStack = true; return this; }
        /// <summary>
        /// The animation ids are ignored; AndroidX plays them as fragments enter and leave.
        /// </summary>
        public FragmentTransaction SetCustomAnimations(int enter, int exit) => this;

        /// <summary>
        /// Always returns 0 and enqueues the transaction again on a second call, whereas AndroidX
        /// returns the back stack entry's id or a negative number and throws IllegalStateException
        /// when a transaction is committed twice.
        /// </summary>
        public int Commit()
        {
            _manager.Enqueue(this);
            return 0;
        }
    }
}

namespace AndroidX.AppCompat.App
{
    public class AppCompatActivity : AndroidX.Fragment.App.FragmentActivity
    {
    }
}
