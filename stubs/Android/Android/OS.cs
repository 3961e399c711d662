// Stands in for the Android host: Android.OS (bundles, binders, build info, the main looper and its handlers).
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;

namespace Android.OS
{
    public enum BuildVersionCodes
    {
        Kitkat = 19,
        Lollipop = 21,
        O = 26,
        Q = 29
    }

    public static class Build
    {
        public static class VERSION
        {
            /// <summary>
            /// The SDK level is fixed at Q (29) in this stub, whereas on a device it reports the
            /// device's own API level.
            /// </summary>
            public static BuildVersionCodes SdkInt => BuildVersionCodes.Q;
        }
    }

    public enum WakeLockFlags
    {
        Partial = 1
    }

    public interface IBinder
    {
    }

    public class Binder : Java.Lang.Object, IBinder
    {
    }

    /// <summary>A key/value map; Get gives strings back as Java.Lang.String.</summary>
    public sealed class Bundle : Java.Lang.Object
    {
        private readonly Dictionary<string, object> _values = new Dictionary<string, object>();

        public Bundle()
        {
        }

        public Bundle(Bundle other)
        {
            foreach (var pair in other._values)
            {
                _values[pair.Key] = pair.Value;
            }
        }

        public ICollection<string> KeySet() => _values.Keys.ToList();

        internal void Put(string key, object value) => _values[key] = value;

        internal T Read<T>(string key, T defaultValue) => _values.TryGetValue(key, out var value) && value is T t ? t : defaultValue;

        public Java.Lang.Object Get(string key)
        {
            if (!_values.TryGetValue(key, out var value) || value == null)
            {
                return null;
            }
            // A number or boolean comes back as the private Boxed type in this stub, not as
            // Java.Lang.Integer or Java.Lang.Boolean as in Xamarin.Android, so a cast to those
            // types fails and only ToString is of use.
            return value as Java.Lang.Object ?? (value is string s ? new Java.Lang.String(s) : new Boxed(value));
        }

        /// <summary>A boxed Java number or boolean.</summary>
        private sealed class Boxed : Java.Lang.Object
        {
            private readonly object _value;

            public Boxed(object value)
            {
                _value = value;
            }

            public override string ToString() => Convert.ToString(_value, System.Globalization.CultureInfo.InvariantCulture);
        }

        public void PutString(string key, string value) => Put(key, value);

        public string GetString(string key) => Read<string>(key, null);
        public int GetInt(string key, int defaultValue = 0) => Read(key, defaultValue);
        public bool GetBoolean(string key, bool defaultValue = false) => Read(key, defaultValue);
        public Bundle GetBundle(string key) => Read<Bundle>(key, null);
    }

    /// <summary>The clock of the looper: time since start, which the host can move on (AndroidHost.Wait).</summary>
    public static class SystemClock
    {
        private static readonly Stopwatch Watch = Stopwatch.StartNew();
        private static long _skipped;

        /// <summary>
        /// Counts from this class's first use plus any time added by Skip, not from boot as on
        /// Android.
        /// </summary>
        public static long UptimeMillis() => Watch.ElapsedMilliseconds + Interlocked.Read(ref _skipped);

        internal static void Skip(long ms) => Interlocked.Add(ref _skipped, ms);
    }

    /// <summary>
    /// The main looper: one thread that runs posted work in order (delayed work when the clock reaches it),
    /// with a SynchronizationContext so that awaits on it come back to it.
    /// </summary>
    public sealed class Looper : Java.Lang.Object
    {
        private readonly object _lock = new object();
        private readonly List<(long due, long seq, Action action)> _queue = new List<(long, long, Action)>();
        private long _seq;
        private int _busy;
        private int _operations;
        private bool _quit;

        internal Looper()
        {
            Thread = new Thread(Loop) { Name = "main", IsBackground = true };
        }

        public static Looper MainLooper { get; internal set; }

        /// <summary>
        /// Only the main looper is ever returned here; on Android any thread that prepared a looper
        /// gets its own.
        /// </summary>
        public static Looper MyLooper() => MainLooper != null && MainLooper.IsCurrentThread ? MainLooper : null;

        public Thread Thread { get; }

        internal bool IsCurrentThread => Thread.CurrentThread == Thread;

        internal Action<System.Exception> UncaughtException;

        internal void Post(Action action, long delayMs = 0)
        {
            lock (_lock)
            {
                _queue.Add((SystemClock.UptimeMillis() + Math.Max(0, delayMs), _seq++, action));
                Monitor.PulseAll(_lock);
            }
        }

        /// <summary>Wakes the loop after the clock moved on.</summary>
        internal void Wake()
        {
            lock (_lock)
            {
                Monitor.PulseAll(_lock);
            }
        }

        internal void Quit()
        {
            lock (_lock)
            {
                _quit = true;
                Monitor.PulseAll(_lock);
            }
        }

        internal void OperationStarted() => Interlocked.Increment(ref _operations);
        internal void OperationCompleted() => Interlocked.Decrement(ref _operations);

        /// <summary>True when no work is due or running and no async void method started here is pending.</summary>
        internal bool IsIdle
        {
            get
            {
                lock (_lock)
                {
                    var now = SystemClock.UptimeMillis();
                    return _busy == 0 && Volatile.Read(ref _operations) <= 0 && !_queue.Any(item => item.due <= now);
                }
            }
        }

        private void Loop()
        {
            SynchronizationContext.SetSynchronizationContext(new LooperSynchronizationContext(this));
            while (true)
            {
                Action action = null;
                lock (_lock)
                {
                    while (action == null)
                    {
                        if (_quit)
                        {
                            return;
                        }
                        var now = SystemClock.UptimeMillis();
                        int next = -1;
                        for (int i = 0; i < _queue.Count; i++)
                        {
                            if (next < 0 || _queue[i].due < _queue[next].due || (_queue[i].due == _queue[next].due && _queue[i].seq < _queue[next].seq))
                            {
                                next = i;
                            }
                        }
                        if (next >= 0 && _queue[next].due <= now)
                        {
                            action = _queue[next].action;
                            _queue.RemoveAt(next);
                            _busy = 1;
                        }
                        else
                        {
                            Monitor.Wait(_lock, next < 0 ? 1000 : (int)Math.Min(1000, _queue[next].due - now));
                        }
                    }
                }
                try
                {
                    action();
                }
                catch (System.Exception e)
                {
                    // An exception from posted work goes to this callback and the loop keeps
                    // running, while on Android it reaches the uncaught exception handler, which
                    // by default ends the process.
                    UncaughtException?.Invoke(e);
                }
                finally
                {
                    lock (_lock)
                    {
                        _busy = 0;
                    }
                }
            }
        }

        private sealed class LooperSynchronizationContext : SynchronizationContext
        {
            private readonly Looper _looper;

            public LooperSynchronizationContext(Looper looper)
            {
                _looper = looper;
            }

            public override void Post(SendOrPostCallback d, object state) => _looper.Post(() => d(state));

            public override void Send(SendOrPostCallback d, object state)
            {
                if (_looper.IsCurrentThread)
                {
                    d(state);
                    return;
                }
                using (var done = new ManualResetEventSlim())
                {
                    System.Exception error = null;
                    _looper.Post(() =>
                    {
                        try { d(state); }
                        catch (System.Exception e) { error = e; }
                        finally { done.Set(); }
                    });
                    done.Wait();
                    if (error != null)
                    {
                        throw error;
                    }
                }
            }

            public override void OperationStarted() => _looper.OperationStarted();
            public override void OperationCompleted() => _looper.OperationCompleted();
            public override SynchronizationContext CreateCopy() => this;
        }
    }

    public class Handler : Java.Lang.Object
    {
        private readonly Looper _looper;

        public Handler(Looper looper)
        {
            _looper = looper;
        }

        public bool Post(Action action)
        {
            _looper.Post(action);
            // Gives true even after Quit, although the work is then never run; Android returns
            // false when the looper is exiting.
            return true;
        }

        public bool PostDelayed(Action action, long delayMillis)
        {
            _looper.Post(action, delayMillis);
            return true;
        }
    }
}
