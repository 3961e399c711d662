// Stands in for the Android host: the runtime that plays the phone's part (main looper, activity back stack,
// services, broadcasts, alarms, notifications) and the calls a device program or a test drives it with.
using System;
using System.Collections.Generic;
using Stopwatch = System.Diagnostics.Stopwatch;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Text;
using System.Threading;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;
using Plugin.CurrentActivity;

namespace Android.Host
{
    public sealed class Alarm
    {
        internal Alarm(long triggerAtMillis, PendingIntent operation)
        {
            TriggerAtMillis = triggerAtMillis;
            Operation = operation;
        }

        public long TriggerAtMillis { get; }
        public PendingIntent Operation { get; }
        public Intent Intent => Operation.Intent;
        public DateTime TriggerTime => DateTimeOffset.FromUnixTimeMilliseconds(TriggerAtMillis).LocalDateTime;
    }

    public sealed class PostedNotification
    {
        internal PostedNotification(int id, Notification notification)
        {
            Id = id;
            Notification = notification;
        }

        public int Id { get; }
        public Notification Notification { get; }
    }

    /// <summary>
    /// The phone. Start it with the app, then drive it: Launch, Tap/TypeText/Check, Back, Home/Resume, Wait,
    /// FireAlarm, TapNotification/DismissNotification; DescribeScreen prints the screen. Every call that acts returns once the main
    /// looper is quiet again (WaitIdle). App code runs on the looper thread only.
    /// </summary>
    public static class AndroidHost
    {
        private sealed class ServiceRecord
        {
            public Service Service;
            public bool Started;
            public IBinder Binder;
            public readonly List<IServiceConnection> Connections = new List<IServiceConnection>();
        }

        private static readonly List<Activity> Stack = new List<Activity>();
        private static readonly Dictionary<Type, ServiceRecord> Services = new Dictionary<Type, ServiceRecord>();
        private static readonly List<(Context context, BroadcastReceiver receiver, IntentFilter filter)> Receivers = new List<(Context, BroadcastReceiver, IntentFilter)>();
        private static Looper _looper;
        private static AlarmManager _alarmManager;
        private static NotificationManager _notificationManager;
        private static ActivityManager _activityManager;
        private static bool _foreground;
        private static int _startId;

        public static Type ResourceType { get; private set; }
        public static string AppDir { get; private set; }
        public static string DataDir { get; private set; }
        public static string PackageName { get; private set; }
        public static Application Application { get; private set; }

        /// <summary>Language of the string resources: "de" reads Resources/values-de first. Null: values/ only.</summary>
        public static string Locale { get; set; }

        /// <summary>How long an acting call waits at most for the looper to become quiet.</summary>
        public static int IdleTimeoutMs { get; set; } = 15000;

        /// <summary>Exceptions that escaped work on the main looper (a phone would show a crash).</summary>
        public static IList<Exception> Errors { get; } = new List<Exception>();

        internal static Resources Resources { get; private set; }
        internal static PackageManager PackageManager { get; private set; }
        internal static bool InForeground => _foreground && Top?.State == 3;

        private static Activity Top => Stack.Count > 0 ? Stack[Stack.Count - 1] : null;

        /// <summary>The app's activity marked [Activity(MainLauncher = true)].</summary>
        public static Type LauncherActivity => ResourceType?.Assembly.GetTypes()
            .FirstOrDefault(t => typeof(Activity).IsAssignableFrom(t) && t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);

        /// <summary>
        /// Starts the main looper and the app: resourceType is the app's Resource class (ids by reflection),
        /// appDir holds Resources/layout and Resources/values*, dataDir is the app's data folder
        /// (FilesDir = dataDir/files), applicationType the Application subclass whose OnCreate runs now.
        /// </summary>
        public static void Start(Type resourceType, string appDir, string dataDir, Type applicationType, string packageName = null)
        {
            if (_looper != null)
            {
                throw new InvalidOperationException("The host is running; Stop it first.");
            }
            ResourceType = resourceType;
            AppDir = appDir;
            DataDir = Path.GetFullPath(dataDir);
            PackageName = packageName ?? resourceType.Namespace.ToLowerInvariant();
            Directory.CreateDirectory(DataDir);
            Resources = new Resources(resourceType, appDir);
            PackageManager = new PackageManager();
            _alarmManager = new AlarmManager();
            _notificationManager = new NotificationManager();
            _activityManager = new ActivityManager();
            PendingIntent.Clear();
            Stack.Clear();
            Services.Clear();
            Receivers.Clear();
            Errors.Clear();
            _foreground = false;
            _looper = new Looper { UncaughtException = OnUncaughtException };
            Looper.MainLooper = _looper;
            _looper.Thread.Start();
            Invoke(() =>
            {
                Application = (Application)Create(applicationType);
                Application.OnCreate();
            });
            WaitIdle();
        }

        /// <summary>Destroys the activities and services and ends the looper.</summary>
        public static void Stop()
        {
            if (_looper == null)
            {
                return;
            }
            try
            {
                Invoke(() =>
                {
                    foreach (var activity in Enumerable.Reverse(Stack).ToList())
                    {
                        Move(activity, -1);
                    }
                    Stack.Clear();
                    foreach (var record in Services.Values.ToList())
                    {
                        Destroy(record);
                    }
                });
            }
            finally
            {
                _looper.Quit();
                _looper.Thread.Join(5000);
                _looper = null;
                Looper.MainLooper = null;
                CrossCurrentActivity.Current.Activity = null;
                Application = null;
            }
        }

        private static void OnUncaughtException(Exception e)
        {
            lock (Errors)
            {
                Errors.Add(e);
            }
            Console.Error.WriteLine("FATAL EXCEPTION: main\n" + e);
        }

        /// <summary>Runs the function on the main looper and returns its result (its exception is thrown here).</summary>
        public static T Invoke<T>(Func<T> function)
        {
            if (_looper.IsCurrentThread)
            {
                return function();
            }
            T result = default(T);
            ExceptionDispatchInfo error = null;
            using (var done = new ManualResetEventSlim())
            {
                _looper.Post(() =>
                {
                    try { result = function(); }
                    catch (Exception e) { error = ExceptionDispatchInfo.Capture(e); }
                    finally { done.Set(); }
                });
                done.Wait();
            }
            error?.Throw();
            return result;
        }

        public static void Invoke(Action action) => Invoke<object>(() => { action(); return null; });

        /// <summary>
        /// Waits until the looper has had no due work and no pending async void method for 100 ms (work
        /// delayed to a later clock time does not count). False when timeoutMs (default IdleTimeoutMs) ran out.
        /// </summary>
        public static bool WaitIdle(int timeoutMs = -1)
        {
            if (_looper.IsCurrentThread)
            {
                throw new InvalidOperationException("WaitIdle on the main looper would wait for itself");
            }
            var watch = Stopwatch.StartNew();
            long quietSince = -1;
            while (watch.ElapsedMilliseconds < (timeoutMs < 0 ? IdleTimeoutMs : timeoutMs))
            {
                if (!_looper.IsIdle)
                {
                    quietSince = -1;
                }
                else if (quietSince < 0)
                {
                    quietSince = watch.ElapsedMilliseconds;
                }
                else if (watch.ElapsedMilliseconds - quietSince >= 100)
                {
                    return true;
                }
                Thread.Sleep(5);
            }
            return false;
        }

        /// <summary>Moves the looper's clock (SystemClock) on by ms at once: players advance, delayed work falls due; then WaitIdle.</summary>
        public static void Wait(int ms)
        {
            SystemClock.Skip(ms);
            _looper.Wake();
            WaitIdle();
        }

        public static Activity CurrentActivity => Invoke(() => Top);

        public static IReadOnlyList<Activity> Activities => Invoke(() => Stack.ToList());

        /// <summary>Starts the launcher activity in a new task, as tapping the app icon on a fresh start.</summary>
        public static void Launch()
        {
            var type = LauncherActivity ?? throw new InvalidOperationException("No activity has MainLauncher = true");
            Invoke(() => StartNow(new Intent(Application, type).SetAction(Intent.ActionMain).AddFlags(ActivityFlags.NewTask | ActivityFlags.ClearTask)));
            WaitIdle();
        }

        /// <summary>The back key: the last dialog shown dismisses, else the current activity's OnBackPressed (pops a fragment or finishes it).</summary>
        public static void Back()
        {
            Invoke(() =>
            {
                if (Top?.Dialogs.Count > 0) Top.Dialogs.Last().OnBackPressed();
                else Top?.OnBackPressed();
            });
            WaitIdle();
        }

        /// <summary>The home key: the app goes to the background (its activity pauses and stops).</summary>
        public static void Home()
        {
            Invoke(() =>
            {
                _foreground = false;
                if (Top != null) Move(Top, 1);
            });
            WaitIdle();
        }

        /// <summary>Brings the app back to the front (or launches it when it has no activity).</summary>
        public static void Resume()
        {
            if (Invoke(() => Top) == null)
            {
                Launch();
                return;
            }
            Invoke(() =>
            {
                _foreground = true;
                Move(Top, 3);
            });
            WaitIdle();
        }

        public static int IdOf(string name)
        {
            var id = Resources.GetIdentifier(name, "id", null);
            return id != 0 ? id : throw new ArgumentException("No id '" + name + "' in Resource.Id");
        }

        public static string NameOf(int id)
        {
            try
            {
                return Resources.GetResourceEntryName(id);
            }
            catch (Resources.NotFoundException)
            {
                return "0x" + id.ToString("x");
            }
        }

        /// <summary>The first visible view with this id on the current screen, or only in its last dialog while one is open (call it on the main looper).</summary>
        public static View Find(string id)
        {
            var root = (Top?.Dialogs.Count > 0 ? Top.Dialogs.Last().View : Top?.ContentView) ?? throw new InvalidOperationException("No screen is shown");
            return FindVisible(root, IdOf(id)) ?? throw new ArgumentException("No visible view '" + id + "' on " + Top.GetType().Name);
        }

        private static View FindVisible(View view, int id)
        {
            if (view.Visibility != ViewStates.Visible)
            {
                return null;
            }
            if (view.Id == id)
            {
                return view;
            }
            var group = view as ViewGroup;
            for (int i = 0; group != null && i < group.ChildCount; i++)
            {
                var found = FindVisible(group.GetChildAt(i), id);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        /// <summary>Taps the view (or its child-th child, for a list container). False when it is disabled or nothing handles the tap.</summary>
        public static bool Tap(string id, int child = -1)
        {
            var handled = Invoke(() =>
            {
                var view = Find(id);
                if (child >= 0)
                {
                    view = (view as ViewGroup)?.GetChildAt(child) ?? throw new ArgumentException("'" + id + "' has no child " + child);
                }
                return view.Enabled && view.PerformClick();
            });
            WaitIdle();
            return handled;
        }

        public static void TypeText(string id, string text)
        {
            Invoke(() => ((Find(id) as TextView) ?? throw new ArgumentException("'" + id + "' takes no text")).Text = text);
            WaitIdle();
        }

        public static void Check(string id, bool on)
        {
            Invoke(() =>
            {
                var button = (Find(id) as CompoundButton) ?? throw new ArgumentException("'" + id + "' is no switch or check box");
                if (button.Enabled && button.Checked != on)
                {
                    button.PerformClick();
                }
            });
            WaitIdle();
        }

        /// <summary>The alarms set, earliest first.</summary>
        public static IReadOnlyList<Alarm> Alarms
        {
            get
            {
                lock (_alarmManager.Alarms)
                {
                    return _alarmManager.Alarms.OrderBy(a => a.TriggerAtMillis).ToList();
                }
            }
        }

        /// <summary>Delivers the index-th alarm of Alarms now: it is removed and its PendingIntent sent.</summary>
        public static void FireAlarm(int index)
        {
            var alarm = Alarms[index];
            lock (_alarmManager.Alarms)
            {
                _alarmManager.Alarms.Remove(alarm);
            }
            alarm.Operation.Send();
            WaitIdle();
        }

        /// <summary>The notifications shown, oldest first.</summary>
        public static IReadOnlyList<PostedNotification> Notifications
        {
            get
            {
                lock (_notificationManager.Posted)
                {
                    return _notificationManager.Posted.ToList();
                }
            }
        }

        /// <summary>Taps the index-th notification (sends its content intent; auto-cancel removes it) or its action with this title.</summary>
        public static void TapNotification(int index, string action = null)
        {
            var posted = Notifications[index];
            if (action == null)
            {
                if (posted.Notification.AutoCancel)
                {
                    _notificationManager.Cancel(posted.Id);
                }
                posted.Notification.ContentIntent?.Send();
            }
            else
            {
                var button = posted.Notification.Actions.FirstOrDefault(a => string.Equals(a.Title, action, StringComparison.OrdinalIgnoreCase))
                    ?? throw new ArgumentException("The notification has no action '" + action + "'");
                button.ActionIntent?.Send();
            }
            WaitIdle();
        }

        /// <summary>Swipes the index-th notification away: it is removed and its delete intent sent.</summary>
        public static void DismissNotification(int index)
        {
            var posted = Notifications[index];
            _notificationManager.Cancel(posted.Id);
            posted.Notification.DeleteIntent?.Send();
            WaitIdle();
        }

        /// <summary>The running service of this type, created (OnCreate) if needed; e.g. to hand a push message to it.</summary>
        public static Service GetService(Type type) => Invoke(() => Ensure(type).Service);

        /// <summary>The current activity, its fragments and each visible view with an id: id name, type, text or state.</summary>
        public static string DescribeScreen() => Invoke(() =>
        {
            var text = new StringBuilder();
            if (Top == null)
            {
                return "no activity\n";
            }
            text.AppendLine("activity " + Top.GetType().FullName + (InForeground ? "" : " (in background)"));
            foreach (var fragment in (Top as FragmentActivity)?.SupportFragmentManager.Fragments ?? new List<Fragment>())
            {
                text.AppendLine("fragment " + fragment.GetType().FullName + " in " + NameOf(fragment.Id));
            }
            if (Top.ContentView != null)
            {
                Describe(Top.ContentView, "", text);
            }
            return text.ToString();
        });

        private static void Describe(View view, string indent, StringBuilder text)
        {
            if (view.Visibility != ViewStates.Visible)
            {
                return;
            }
            if (view.Id != View.NoId)
            {
                text.AppendLine(indent + NameOf(view.Id) + " " + State(view));
            }
            var group = view as ViewGroup;
            for (int i = 0; group != null && i < group.ChildCount; i++)
            {
                var child = group.GetChildAt(i);
                if (child.AddedByScreen && child.Visibility == ViewStates.Visible)
                {
                    text.AppendLine(indent + "  [" + i + "]" + (child.Id == View.NoId ? " " + State(child) : ""));
                    Describe(child, indent + "    ", text);
                }
                else
                {
                    Describe(child, indent, text);
                }
            }
        }

        private static string State(View view)
        {
            var parts = new List<string> { view.GetType().Name };
            if (view is CompoundButton button)
            {
                parts.Add(button.Checked ? "on" : "off");
            }
            if (view is TextView textView)
            {
                parts.Add("\"" + textView.Text.Replace("\n", "\\n") + "\"");
                if (textView.Text.Length == 0 && textView.Hint != null)
                {
                    parts.Add("hint \"" + textView.Hint + "\"");
                }
            }
            if (view is Android.Webkit.WebView web)
            {
                parts.Add("url \"" + web.Url + "\"");
            }
            if (view is ImageView image && image.ImageResource != 0)
            {
                parts.Add(NameOf(image.ImageResource));
            }
            if (view is ProgressBar bar)
            {
                parts.Add(bar.Progress + "/" + bar.Max);
            }
            if (view is VideoView video)
            {
                parts.Add("\"" + video.Path + "\"" + (video.IsPlaying ? " playing" : ""));
            }
            if (view is ViewGroup group)
            {
                var items = Enumerable.Range(0, group.ChildCount).Count(i => group.GetChildAt(i).AddedByScreen);
                if (items > 0)
                {
                    parts.Add(items + " items");
                }
            }
            if (!view.Enabled)
            {
                parts.Add("disabled");
            }
            return string.Join(" ", parts);
        }

        // ---- what the Android classes call ----

        internal static Java.Lang.Object GetSystemService(string name)
        {
            // Only the alarm, notification and activity services exist in this stub, and any other
            // name gives null, whereas Android returns its manager for each service name it
            // defines.
            switch (name)
            {
                case Context.AlarmService: return _alarmManager;
                case Context.NotificationService: return _notificationManager;
                case Context.ActivityService: return _activityManager;
                default: return null;
            }
        }

        internal static Java.IO.File DataFolder(string name)
        {
            var path = Path.Combine(DataDir, name);
            Directory.CreateDirectory(path);
            return new Java.IO.File(path);
        }

        private static object Create(Type type)
        {
            try
            {
                var ctor = type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
                return ctor != null ? ctor.Invoke(null) : Activator.CreateInstance(type, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null,
                    new object[] { IntPtr.Zero, JniHandleOwnership.DoNotTransfer }, null);
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
        }

        internal static void StartActivity(Intent intent)
        {
            var copy = new Intent(intent);
            _looper.Post(() => StartNow(copy));
        }

        /// <summary>
        /// Pauses the current activity, creates and resumes the new one, then stops the old one. NewTask|ClearTask
        /// finishes every activity, ClearTop those from the last one of the same class up; a NoHistory activity is finished when left.
        /// </summary>
        private static void StartNow(Intent intent)
        {
            // Only an explicit intent, one with a component class, starts an activity in this
            // stub; an implicit one throws ActivityNotFoundException, whereas Android first looks
            // for an activity whose intent filter matches it.
            var type = intent.ComponentType ?? throw new ActivityNotFoundException("No Activity found to handle " + intent);
            var top = Top;
            var finishing = new List<Activity>();
            if (intent.Flags.HasFlag(ActivityFlags.NewTask | ActivityFlags.ClearTask))
            {
                finishing.AddRange(Stack);
            }
            else if (intent.Flags.HasFlag(ActivityFlags.ClearTop))
            {
                var index = Stack.FindLastIndex(a => a.GetType() == type);
                if (index >= 0)
                {
                    finishing.AddRange(Stack.Skip(index));
                }
            }
            if (top != null && !finishing.Contains(top) && top.GetType().GetCustomAttribute<ActivityAttribute>()?.NoHistory == true)
            {
                finishing.Add(top);
            }
            if (top != null && top.State > 2)
            {
                Move(top, 2);
            }
            var activity = (Activity)Create(type);
            activity.Intent = intent;
            foreach (var old in finishing)
            {
                old.IsFinishing = true;
                Stack.Remove(old);
            }
            Stack.Add(activity);
            _foreground = true;
            try
            {
                activity.PerformCreate();
                Move(activity, 3);
            }
            catch
            {
                Stack.Remove(activity);
                throw;
            }
            finally
            {
                foreach (var old in Enumerable.Reverse(finishing))
                {
                    Move(old, -1);
                }
                if (top != null && !top.IsFinishing)
                {
                    Move(top, 1);
                }
            }
        }

        internal static void Finish(Activity activity) => _looper.Post(() =>
        {
            if (!Stack.Contains(activity))
            {
                return;
            }
            var wasTop = activity == Top;
            Stack.Remove(activity);
            Move(activity, 2);
            if (wasTop && Top != null && _foreground)
            {
                Move(Top, 3);
            }
            Move(activity, -1);
            if (Stack.Count == 0)
            {
                _foreground = false;
                CrossCurrentActivity.Current.Activity = null;
            }
        });

        /// <summary>Steps an activity to a state: 1 created (stopped), 2 started (paused), 3 resumed, -1 destroyed.</summary>
        private static void Move(Activity activity, int target)
        {
            while (activity.State >= 1 && activity.State < target)
            {
                if (activity.State == 1) activity.PerformStart();
                else activity.PerformResume();
            }
            while (activity.State >= 1 && activity.State > target)
            {
                if (activity.State == 3) activity.PerformPause();
                else if (activity.State == 2) activity.PerformStop();
                else activity.PerformDestroy();
            }
        }

        private static Type ServiceType(Intent intent) => intent.ComponentType ?? throw new Java.Lang.IllegalArgumentException("Service Intent must be explicit: " + intent);

        private static ServiceRecord Ensure(Type type)
        {
            if (!Services.TryGetValue(type, out var record))
            {
                record = Services[type] = new ServiceRecord { Service = (Service)Create(type) };
                record.Service.OnCreate();
            }
            return record;
        }

        private static void Destroy(ServiceRecord record)
        {
            Services.Remove(record.Service.GetType());
            record.Service.OnDestroy();
        }

        internal static ComponentName StartService(Intent intent)
        {
            var type = ServiceType(intent);
            _looper.Post(() =>
            {
                var record = Ensure(type);
                record.Started = true;
                // The flags are always 0 here, and the start id comes from one counter shared by
                // all services, whereas Android counts start ids separately for each service.
                record.Service.OnStartCommand(intent, 0, ++_startId);
            });
            return intent.Component;
        }

        internal static bool StopService(Intent intent)
        {
            var type = ServiceType(intent);
            _looper.Post(() =>
            {
                if (Services.TryGetValue(type, out var record))
                {
                    record.Started = false;
                    if (record.Connections.Count == 0) Destroy(record);
                }
            });
            // This always reports true, even when no such service was running; Android's
            // stopService returns false when no matching service was running.
            return true;
        }

        internal static void StopSelf(Service service) => _looper.Post(() =>
        {
            if (Services.TryGetValue(service.GetType(), out var record) && record.Service == service)
            {
                record.Started = false;
                if (record.Connections.Count == 0) Destroy(record);
            }
        });

        /// <summary>Creates the service if needed, calls OnBind once and hands its binder to the connection.</summary>
        internal static bool BindService(Intent intent, IServiceConnection connection)
        {
            var type = ServiceType(intent);
            _looper.Post(() =>
            {
                var record = Ensure(type);
                // The first binder is kept for every later bind, whatever its intent; Android
                // calls OnBind once for each distinct (filter-equal) intent.
                record.Binder = record.Binder ?? record.Service.OnBind(intent);
                record.Connections.Add(connection);
                connection.OnServiceConnected(intent.Component, record.Binder);
            });
            return true;
        }

        internal static void UnbindService(IServiceConnection connection) => _looper.Post(() =>
        {
            var record = Services.Values.FirstOrDefault(r => r.Connections.Contains(connection));
            if (record != null && record.Connections.Remove(connection) && record.Connections.Count == 0)
            {
                // OnUnbind gets null in this stub, whereas Android passes it the intent the
                // service was bound with.
                record.Service.OnUnbind(null);
                record.Binder = null;
                if (!record.Started) Destroy(record);
            }
        });

        /// <summary>An explicit broadcast goes to a new receiver of its class; another to the registered receivers whose filter has its action.</summary>
        internal static void SendBroadcast(Intent intent)
        {
            var copy = new Intent(intent);
            _looper.Post(() =>
            {
                if (copy.ComponentType != null)
                {
                    ((BroadcastReceiver)Create(copy.ComponentType)).OnReceive(Application, copy);
                    return;
                }
                List<(Context context, BroadcastReceiver receiver, IntentFilter filter)> receivers;
                lock (Receivers)
                {
                    // Registered receivers are matched on the action alone, whereas Android's
                    // IntentFilter also checks categories and data.
                    receivers = Receivers.Where(r => r.filter.HasAction(copy.Action)).ToList();
                }
                foreach (var (context, receiver, _) in receivers)
                {
                    receiver.OnReceive(context, copy);
                }
            });
        }

        internal static Intent RegisterReceiver(Context context, BroadcastReceiver receiver, IntentFilter filter)
        {
            lock (Receivers)
            {
                Receivers.Add((context, receiver, filter));
            }
            // There are no sticky broadcasts here, so this is always null; Android returns the
            // last sticky intent that matches the filter, if there is one.
            return null;
        }

        internal static void UnregisterReceiver(BroadcastReceiver receiver)
        {
            lock (Receivers)
            {
                if (Receivers.RemoveAll(r => r.receiver == receiver) == 0)
                {
                    throw new Java.Lang.IllegalArgumentException("Receiver not registered: " + receiver);
                }
            }
        }
    }
}
