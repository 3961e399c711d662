// Stands in for the Android host: Android.App (application, activities, services, alarms, pending intents, notifications).
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Host;
using Android.OS;
using Android.Runtime;
using Android.Views;

namespace Android.App
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ApplicationAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public bool MainLauncher { get; set; }
        public bool NoHistory { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ServiceAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class IntentFilterAttribute : Attribute
    {
        /// <summary>
        /// The actions are ignored in this stub, whereas the Xamarin.Android attribute keeps them.
        /// </summary>
        public IntentFilterAttribute(string[] actions)
        {
        }
    }

    public class Application : ContextWrapper
    {
        public Application()
        {
        }

        protected Application(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        /// <summary>The running application.</summary>
        public static Context Context => AndroidHost.Application;

        public virtual void OnCreate()
        {
        }
    }

    /// <summary>A dialog over its activity's content until dismissed; back dismisses the last one shown first.</summary>
    public class Dialog
    {
        private readonly Activity _activity;
        private View _view;

        public Dialog(Context context)
        {
            // Any context that is not an Activity throws an invalid cast here, whereas Android's
            // Dialog accepts any Context.
            _activity = (Activity)context;
        }

        public void SetContentView(int layoutResID) => _view = _activity.LayoutInflater.Inflate(layoutResID, null);

        internal View View => _view;

        public T FindViewById<T>(int id) where T : View => (T)_view.FindViewById(id);

        /// <summary>
        /// The view is added inside the activity's content view instead of a window of its own as
        /// on Android, so it takes part in that view's layout.
        /// </summary>
        public void Show()
        {
            ((ViewGroup)_activity.ContentView).AddView(_view);
            _activity.Dialogs.Add(this);
        }

        public void Dismiss()
        {
            (_view.Parent as ViewGroup)?.RemoveView(_view);
            _activity.Dialogs.Remove(this);
        }

        public virtual void OnBackPressed() => Dismiss();
    }

    /// <summary>A screen. The host drives its lifecycle on the main looper (states: 0 new, 1 created, 2 started, 3 resumed, -1 destroyed).</summary>
    public class Activity : ContextThemeWrapper
    {
        private View _content;

        internal int State;
        internal bool WasStarted;
        internal readonly List<Dialog> Dialogs = new List<Dialog>();

        public Intent Intent { get; set; }
        public LayoutInflater LayoutInflater => LayoutInflater.From(this);
        public bool IsFinishing { get; internal set; }
        public bool IsDestroyed => State < 0;

        protected virtual void OnCreate(Bundle savedInstanceState) { }
        protected virtual void OnRestart() { }
        protected virtual void OnStart() { }
        protected virtual void OnResume() { }
        protected virtual void OnPause() { }
        protected virtual void OnStop() { }
        protected virtual void OnDestroy() { }

        public virtual void OnBackPressed() => Finish();

        public virtual void SetContentView(int layoutResID) => SetContentView(LayoutInflater.Inflate(layoutResID, null));

        public virtual void SetContentView(View view) => _content = view;

        internal View ContentView => _content;

        /// <summary>
        /// For the content id this stub returns the content view itself, whereas Android returns
        /// the frame that holds it. Callers therefore get the view they set, not its parent.
        /// </summary>
        public View FindViewById(int id) => id == Android.Resource.Id.Content ? _content : _content?.FindViewById(id);

        public T FindViewById<T>(int id) where T : View => (T)FindViewById(id);

        public void Finish()
        {
            IsFinishing = true;
            AndroidHost.Finish(this);
        }

        public void RunOnUiThread(Action action)
        {
            if (Looper.MainLooper.IsCurrentThread)
            {
                action();
            }
            else
            {
                Looper.MainLooper.Post(action);
            }
        }

        internal void PerformCreate() { OnCreate(null); State = 1; DispatchState(1); }
        internal void PerformStart() { if (WasStarted) OnRestart(); OnStart(); WasStarted = true; State = 2; DispatchState(2); }
        internal void PerformResume() { OnResume(); State = 3; DispatchState(3); Plugin.CurrentActivity.CrossCurrentActivity.Current.Activity = this; }
        internal void PerformPause() { DispatchState(2); OnPause(); State = 2; }
        internal void PerformStop() { DispatchState(1); OnStop(); State = 1; }
        internal void PerformDestroy() { DispatchState(0); OnDestroy(); State = -1; }

        /// <summary>Moves the fragments along with the activity.</summary>
        internal virtual void DispatchState(int state) { }
    }

    public enum StartCommandResult
    {
        Sticky = 1
    }

    [Flags]
    public enum StartCommandFlags
    {
    }

    public abstract class Service : ContextWrapper
    {
        public virtual void OnCreate() { }
        public virtual StartCommandResult OnStartCommand(Intent intent, [GeneratedEnum] StartCommandFlags flags, int startId) => StartCommandResult.Sticky;
        public abstract IBinder OnBind(Intent intent);
        public virtual bool OnUnbind(Intent intent) => false;
        public virtual void OnDestroy() { }
        public virtual void OnTaskRemoved(Intent rootIntent) { }

        public void StopSelf() => AndroidHost.StopSelf(this);
    }

    public enum Result
    {
        Canceled = 0,
        Ok = -1
    }

    public enum AlarmType
    {
        RtcWakeup = 0
    }

    /// <summary>Keeps the alarms; the host lists them and delivers one when asked (AndroidHost.FireAlarm).</summary>
    public class AlarmManager : Java.Lang.Object
    {
        internal readonly List<Alarm> Alarms = new List<Alarm>();

        internal AlarmManager()
        {
        }

        /// <summary>
        /// The alarm type is ignored, and nothing fires on its own: the alarm runs only when the
        /// host delivers it, unlike Android, which triggers it at the given time. As on Android,
        /// setting an operation again replaces its earlier alarm.
        /// </summary>
        public void Set(AlarmType type, long triggerAtMillis, PendingIntent operation)
        {
            lock (Alarms)
            {
                Alarms.RemoveAll(a => a.Operation == operation);
                Alarms.Add(new Alarm(triggerAtMillis, operation));
            }
        }

        /// <summary>
        /// Exact and inexact alarms are the same here, since this stub times no alarm.
        /// </summary>
        public void SetExact(AlarmType type, long triggerAtMillis, PendingIntent operation) => Set(type, triggerAtMillis, operation);

        public void Cancel(PendingIntent operation)
        {
            lock (Alarms)
            {
                Alarms.RemoveAll(a => a.Operation == operation);
            }
        }
    }

    [Flags]
    public enum PendingIntentFlags
    {
        UpdateCurrent = 0x08000000,
        CancelCurrent = 0x10000000,
        NoCreate = 0x20000000,
        OneShot = 0x40000000
    }

    /// <summary>
    /// An intent to send later as an activity start, a service command or a broadcast. One exists per
    /// (kind, request code, filter-equal intent); the flags say whether a request reuses, updates or replaces it.
    /// </summary>
    public sealed class PendingIntent : Java.Lang.Object
    {
        internal enum Kind { Activity, Service, Broadcast }

        private static readonly List<PendingIntent> Existing = new List<PendingIntent>();

        private readonly Kind _kind;
        private readonly int _requestCode;
        private readonly bool _oneShot;
        private bool _canceled;

        private PendingIntent(Kind kind, int requestCode, Intent intent, bool oneShot)
        {
            _kind = kind;
            _requestCode = requestCode;
            Intent = new Intent(intent);
            _oneShot = oneShot;
        }

        internal Intent Intent { get; }

        public class CanceledException : Java.Lang.Exception
        {
            public CanceledException() : base("PendingIntent was canceled") { }
        }

        public static PendingIntent GetActivity(Context context, int requestCode, Intent intent, PendingIntentFlags flags) => Get(Kind.Activity, requestCode, intent, flags);
        public static PendingIntent GetService(Context context, int requestCode, Intent intent, PendingIntentFlags flags) => Get(Kind.Service, requestCode, intent, flags);
        public static PendingIntent GetBroadcast(Context context, int requestCode, Intent intent, PendingIntentFlags flags) => Get(Kind.Broadcast, requestCode, intent, flags);

        private static PendingIntent Get(Kind kind, int requestCode, Intent intent, PendingIntentFlags flags)
        {
            lock (Existing)
            {
                var existing = Existing.FirstOrDefault(p => p._kind == kind && p._requestCode == requestCode && p.Intent.FilterEquals(intent));
                if (flags.HasFlag(PendingIntentFlags.NoCreate))
                {
                    return existing;
                }
                if (existing != null && flags.HasFlag(PendingIntentFlags.CancelCurrent))
                {
                    existing.Cancel();
                    existing = null;
                }
                if (existing != null)
                {
                    if (flags.HasFlag(PendingIntentFlags.UpdateCurrent))
                    {
                        existing.Intent.ReplaceExtras(intent);
                    }
                    return existing;
                }
                var created = new PendingIntent(kind, requestCode, intent, flags.HasFlag(PendingIntentFlags.OneShot));
                Existing.Add(created);
                return created;
            }
        }

        internal static void Clear()
        {
            lock (Existing)
            {
                Existing.Clear();
            }
        }

        public void Cancel()
        {
            lock (Existing)
            {
                _canceled = true;
                Existing.Remove(this);
            }
        }

        public void Send()
        {
            if (_canceled)
            {
                throw new CanceledException();
            }
            if (_oneShot)
            {
                Cancel();
            }
            var intent = new Intent(Intent);
            switch (_kind)
            {
                case Kind.Activity: AndroidHost.StartActivity(intent); break;
                case Kind.Service: AndroidHost.StartService(intent); break;
                default: AndroidHost.SendBroadcast(intent); break;
            }
        }

        public override string ToString() => _kind + " #" + _requestCode + " " + Intent;
    }

    public enum NotificationImportance
    {
        Low = 2,
        High = 4
    }

    public enum NotificationPriority
    {
        Max = 2
    }

    [Flags]
    public enum NotificationDefaults
    {
        All = -1
    }

    /// <summary>What a NotificationCompat.Builder set.</summary>
    public class Notification : Java.Lang.Object
    {
        public const string CategoryMessage = "msg";

        public string ChannelId { get; internal set; }
        public string Title { get; internal set; }
        public string Text { get; internal set; }
        public string Category { get; internal set; }
        public bool AutoCancel { get; internal set; }
        public bool Ongoing { get; internal set; }
        public PendingIntent ContentIntent { get; internal set; }
        public PendingIntent DeleteIntent { get; internal set; }
        public IList<AndroidX.Core.App.NotificationCompat.Action> Actions { get; internal set; }
    }

    public class NotificationChannel : Java.Lang.Object
    {
        /// <summary>
        /// The id, name and importance are dropped in this stub.
        /// </summary>
        public NotificationChannel(string id, string name, NotificationImportance importance)
        {
        }

        public string Description { get; set; }

        public void EnableVibration(bool vibration)
        {
        }

        public void EnableLights(bool lights)
        {
        }
    }

    /// <summary>Keeps the posted notifications by id (the host lists and taps them).</summary>
    public class NotificationManager : Java.Lang.Object
    {
        internal readonly List<PostedNotification> Posted = new List<PostedNotification>();

        internal NotificationManager()
        {
        }

        public static NotificationManager FromContext(Context context) => (NotificationManager)context.GetSystemService(Context.NotificationService);

        /// <summary>
        /// Channels are not registered, and Notify does not check the channel id, unlike Android,
        /// which does not show a notification posted to a channel that was never created.
        /// </summary>
        public void CreateNotificationChannel(NotificationChannel channel)
        {
        }

        public void Notify(int id, Notification notification)
        {
            lock (Posted)
            {
                Posted.RemoveAll(p => p.Id == id);
                Posted.Add(new PostedNotification(id, notification));
            }
        }

        public void Cancel(int id)
        {
            lock (Posted)
            {
                Posted.RemoveAll(p => p.Id == id);
            }
        }

        public void CancelAll()
        {
            lock (Posted)
            {
                Posted.Clear();
            }
        }
    }

    public enum Importance
    {
        Foreground = 100,
        Background = 400
    }

    public class ActivityManager : Java.Lang.Object
    {
        internal ActivityManager()
        {
        }

        public class RunningAppProcessInfo : Java.Lang.Object
        {
            public string ProcessName { get; set; }
            public Importance Importance { get; set; }
        }

        /// <summary>The app's one process: foreground while one of its activities is resumed.</summary>
        public IList<RunningAppProcessInfo> RunningAppProcesses => new List<RunningAppProcessInfo>
        {
            new RunningAppProcessInfo { ProcessName = AndroidHost.PackageName, Importance = AndroidHost.InForeground ? Importance.Foreground : Importance.Background }
        };
    }
}
