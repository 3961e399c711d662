// Stands in for the Android host: Android.Content (contexts, intents, receivers, resources, package manager).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Android.Host;
using Android.OS;
using Android.Runtime;

namespace Android.Content
{
    /// <summary>Every context reaches the one running app (AndroidHost): its services, resources and folders.</summary>
    public abstract class Context : Java.Lang.Object
    {
        public const string AlarmService = "alarm";
        public const string NotificationService = "notification";
        public const string ActivityService = "activity";

        protected Context()
        {
        }

        protected Context(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer)
        {
        }

        public Java.Lang.Object GetSystemService(string name) => AndroidHost.GetSystemService(name);
        public Res.Resources Resources => AndroidHost.Resources;
        public string PackageName => AndroidHost.PackageName;
        public PM.PackageManager PackageManager => AndroidHost.PackageManager;
        public Context ApplicationContext => AndroidHost.Application;
        public Java.IO.File FilesDir => AndroidHost.DataFolder("files");

        public string GetString(int resId) => Resources.GetString(resId);

        public void StartActivity(Intent intent) => AndroidHost.StartActivity(intent);
        /// <summary>
        /// The options bundle is ignored in this stub.
        /// </summary>
        public void StartActivity(Intent intent, Bundle options) => AndroidHost.StartActivity(intent);
        public bool StopService(Intent service) => AndroidHost.StopService(service);
        /// <summary>
        /// The flags are ignored, unlike Android, where they decide things such as whether binding
        /// creates the service.
        /// </summary>
        public bool BindService(Intent service, IServiceConnection conn, Bind flags) => AndroidHost.BindService(service, conn);
        public void UnbindService(IServiceConnection conn) => AndroidHost.UnbindService(conn);
        public void SendBroadcast(Intent intent) => AndroidHost.SendBroadcast(intent);
        public Intent RegisterReceiver(BroadcastReceiver receiver, IntentFilter filter) => AndroidHost.RegisterReceiver(this, receiver, filter);
        public void UnregisterReceiver(BroadcastReceiver receiver) => AndroidHost.UnregisterReceiver(receiver);
    }

    public class ContextWrapper : Context
    {
        public ContextWrapper()
        {
        }

        protected ContextWrapper(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer)
        {
        }
    }

    [Flags]
    public enum ActivityFlags
    {
        ClearTask = 0x00008000,
        ClearTop = 0x04000000,
        NewTask = 0x10000000
    }

    [Flags]
    public enum Bind
    {
        AutoCreate = 1
    }

    public class ActivityNotFoundException : Java.Lang.RuntimeException
    {
        public ActivityNotFoundException(string message) : base(message) { }
    }

    /// <summary>An action and/or a component class, flags and extras. Filter-equal intents share the action and component.</summary>
    public class Intent : Java.Lang.Object
    {
        public const string ActionMain = "android.intent.action.MAIN";
        public const string ActionMediaButton = "android.intent.action.MEDIA_BUTTON";

        private Bundle _extras;

        public Intent(string action)
        {
            Action = action;
        }

        public Intent(Context packageContext, Type type)
        {
            ComponentType = type;
        }

        public Intent(Context packageContext, Java.Lang.Class type) : this(packageContext, type.Type)
        {
        }

        public Intent(Intent o)
        {
            Action = o.Action;
            ComponentType = o.ComponentType;
            Flags = o.Flags;
            _extras = o._extras == null ? null : new Bundle(o._extras);
        }

        internal Type ComponentType { get; private set; }

        public ComponentName Component => ComponentType == null ? null : new ComponentName(AndroidHost.PackageName, ComponentType.FullName);
        public string Action { get; set; }
        public ActivityFlags Flags { get; set; }
        public Bundle Extras => _extras == null ? null : new Bundle(_extras);

        public Intent SetAction(string action)
        {
            Action = action;
            return this;
        }

        public Intent SetFlags(ActivityFlags flags)
        {
            Flags = flags;
            return this;
        }

        public Intent AddFlags(ActivityFlags flags)
        {
            Flags |= flags;
            return this;
        }

        private Intent Put(string name, object value)
        {
            (_extras ?? (_extras = new Bundle())).Put(name, value);
            return this;
        }

        public Intent PutExtra(string name, string value) => Put(name, value);
        public Intent PutExtra(string name, int value) => Put(name, value);
        public Intent PutExtra(string name, bool value) => Put(name, value);
        public Intent PutExtra(string name, Bundle value) => Put(name, value);

        public string GetStringExtra(string name) => _extras?.GetString(name);
        public int GetIntExtra(string name, int defaultValue) => _extras == null ? defaultValue : _extras.GetInt(name, defaultValue);
        public bool GetBooleanExtra(string name, bool defaultValue) => _extras == null ? defaultValue : _extras.GetBoolean(name, defaultValue);
        public Bundle GetBundleExtra(string name) => _extras?.GetBundle(name);

        /// <summary>
        /// Only the action and the component class are compared. Android's filterEquals also
        /// compares data, type, package and categories, which this stub's intents do not carry.
        /// </summary>
        internal bool FilterEquals(Intent other) => Action == other.Action && ComponentType == other.ComponentType;

        internal void ReplaceExtras(Intent other) => _extras = other._extras == null ? null : new Bundle(other._extras);

        public override string ToString() => "Intent { " + (Action != null ? "act=" + Action + " " : "") + (ComponentType != null ? "cmp=" + ComponentType.FullName + " " : "")
            + (_extras != null ? "extras=" + string.Join(", ", _extras.KeySet().Select(k => k + "=" + _extras.Get(k))) + " " : "") + "}";
    }

    public class ComponentName : Java.Lang.Object
    {
        /// <summary>
        /// The package and class names are dropped, unlike Android, which keeps them.
        /// </summary>
        public ComponentName(string pkg, string cls)
        {
        }
    }

    public interface IServiceConnection
    {
        void OnServiceConnected(ComponentName name, IBinder service);
        void OnServiceDisconnected(ComponentName name);
    }

    public abstract class BroadcastReceiver : Java.Lang.Object
    {
        public abstract void OnReceive(Context context, Intent intent);
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class BroadcastReceiverAttribute : Attribute
    {
    }

    public class IntentFilter : Java.Lang.Object
    {
        private readonly List<string> _actions = new List<string>();

        public IntentFilter(string action)
        {
            _actions.Add(action);
        }

        public bool HasAction(string action) => _actions.Contains(action);
    }
}

namespace Android.Content.PM
{
    [Flags]
    public enum PackageInfoFlags
    {
        Activities = 1
    }

    public class PackageInfo : Java.Lang.Object
    {
        public string VersionName { get; internal set; }
        public int VersionCode { get; internal set; }
    }

    public class PackageManager : Java.Lang.Object
    {
        internal PackageManager()
        {
        }

        /// <summary>The launcher activity: the app's activity marked MainLauncher.</summary>
        public Intent GetLaunchIntentForPackage(string packageName)
        {
            // The package name is not checked, so any name yields this app's launcher intent,
            // whereas Android gives null for a package with no launcher.
            var type = AndroidHost.LauncherActivity;
            return type == null ? null : new Intent(AndroidHost.Application, type).SetAction(Intent.ActionMain);
        }

        /// <summary>Version from the app's AndroidManifest.xml (android:versionName / versionCode), else the assembly's.</summary>
        public PackageInfo GetPackageInfo(string packageName, PackageInfoFlags flags)
        {
            // Neither the package name nor the flags are used. Android throws
            // NameNotFoundException for an unknown package, which this stub never throws.
            var version = AndroidHost.ResourceType.Assembly.GetName().Version;
            var info = new PackageInfo { VersionName = version.ToString(3), VersionCode = version.Major };
            var manifest = Path.Combine(AndroidHost.AppDir, "AndroidManifest.xml");
            if (File.Exists(manifest))
            {
                XNamespace android = "http://schemas.android.com/apk/res/android";
                var root = XDocument.Load(manifest).Root;
                info.VersionName = (string)root.Attribute(android + "versionName") ?? info.VersionName;
                info.VersionCode = (int?)root.Attribute(android + "versionCode") ?? info.VersionCode;
            }
            return info;
        }
    }
}
