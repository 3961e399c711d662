// Stands in for the Android host: Android.Media.MediaPlayer (by the clock, no sound) and the media session compat types.
using System;
using Android.Content;
using Android.OS;
using Android.Runtime;

namespace Android.Media
{
    public enum MediaError
    {
    }

    /// <summary>
    /// Plays nothing: the duration comes from the MP3 (NLayer), the position moves with SystemClock while started,
    /// and the completion listener is called on the main looper when the position reaches the end.
    /// </summary>
    public class MediaPlayer : Java.Lang.Object
    {
        private enum Status { Idle, Initialized, Prepared, Started, Paused, Stopped, Completed, End }

        private readonly object _lock = new object();
        private Status _status;
        private int _duration;
        private int _position;
        private long _startedAt;
        private int _run;
        private IOnPreparedListener _prepared;
        private IOnCompletionListener _completion;

        public interface IOnPreparedListener
        {
            void OnPrepared(MediaPlayer mp);
        }

        public interface IOnErrorListener
        {
            bool OnError(MediaPlayer mp, [GeneratedEnum] MediaError what, int extra);
        }

        public interface IOnCompletionListener
        {
            void OnCompletion(MediaPlayer mp);
        }

        public void SetOnPreparedListener(IOnPreparedListener listener) => _prepared = listener;
        public void SetOnCompletionListener(IOnCompletionListener listener) => _completion = listener;

        /// <summary>
        /// The listener is dropped, so no error is ever reported to it, unlike Android.
        /// </summary>
        public void SetOnErrorListener(IOnErrorListener listener)
        {
        }

        /// <summary>
        /// Wake mode is ignored in this stub.
        /// </summary>
        public void SetWakeMode(Context context, WakeLockFlags mode)
        {
        }

        private void Require(params Status[] allowed)
        {
            if (Array.IndexOf(allowed, _status) < 0)
            {
                throw new Java.Lang.IllegalStateException("MediaPlayer is " + _status);
            }
        }

        /// <summary>
        /// Only files that NLayer can read as MPEG audio are accepted; anything else throws
        /// IOException here, whereas Android plays many other formats.
        /// </summary>
        public void SetDataSource(string path)
        {
            lock (_lock)
            {
                Require(Status.Idle);
                try
                {
                    using (var file = new NLayer.MpegFile(path))
                    {
                        _duration = (int)file.Duration.TotalMilliseconds;
                    }
                }
                catch (System.Exception e)
                {
                    throw new Java.IO.IOException("setDataSource failed: " + path + ": " + e.Message);
                }
                _status = Status.Initialized;
            }
        }

        /// <summary>Prepares at once and then calls the prepared listener.</summary>
        public void Prepare()
        {
            lock (_lock)
            {
                Require(Status.Initialized, Status.Stopped);
                _status = Status.Prepared;
                _position = 0;
            }
            _prepared?.OnPrepared(this);
        }

        public int Duration => _duration;

        public int CurrentPosition
        {
            get
            {
                lock (_lock)
                {
                    Require(Status.Idle, Status.Initialized, Status.Prepared, Status.Started, Status.Paused, Status.Stopped, Status.Completed);
                    return Position();
                }
            }
        }

        private int Position() => _status == Status.Started ? (int)Math.Min(_duration, _position + SystemClock.UptimeMillis() - _startedAt) : _position;

        public void Start()
        {
            lock (_lock)
            {
                Require(Status.Prepared, Status.Started, Status.Paused, Status.Completed);
                if (_status == Status.Started)
                {
                    return;
                }
                if (_status == Status.Completed)
                {
                    _position = 0;
                }
                _status = Status.Started;
                Run();
            }
        }

        /// <summary>(Re)starts the clock from the current position and schedules the completion.</summary>
        private void Run()
        {
            _startedAt = SystemClock.UptimeMillis();
            var run = ++_run;
            Looper.MainLooper?.Post(() => Complete(run), _duration - _position);
        }

        private void Complete(int run)
        {
            IOnCompletionListener listener;
            lock (_lock)
            {
                if (run != _run || _status != Status.Started)
                {
                    return;
                }
                if (Position() < _duration)
                {
                    _position = Position();
                    Run();
                    return;
                }
                _position = _duration;
                _status = Status.Completed;
                listener = _completion;
            }
            listener?.OnCompletion(this);
        }

        public void Pause()
        {
            lock (_lock)
            {
                Require(Status.Started, Status.Paused, Status.Completed);
                _position = Position();
                if (_status == Status.Started)
                {
                    _status = Status.Paused;
                }
                _run++;
            }
        }

        public void SeekTo(int msec)
        {
            lock (_lock)
            {
                Require(Status.Prepared, Status.Started, Status.Paused, Status.Completed);
                _position = Math.Max(0, Math.Min(_duration, msec));
                if (_status == Status.Started)
                {
                    Run();
                }
            }
        }

        public void Stop()
        {
            lock (_lock)
            {
                Require(Status.Prepared, Status.Started, Status.Paused, Status.Stopped, Status.Completed);
                _position = Position();
                _status = Status.Stopped;
                _run++;
            }
        }

        public void Reset()
        {
            lock (_lock)
            {
                _status = Status.Idle;
                _duration = _position = 0;
                _run++;
            }
        }

        public void Release()
        {
            lock (_lock)
            {
                _status = Status.End;
                _run++;
                _prepared = null;
                _completion = null;
            }
        }
    }
}

namespace Android.Support.V4.Media.Session
{
    public class PlaybackStateCompat : Java.Lang.Object
    {
        public const int StateNone = 0;
        public const int StatePlaying = 3;

        public int State { get; internal set; }
    }

    public class MediaSessionCompat : Java.Lang.Object
    {
        public const int FlagHandlesMediaButtons = 1;
        public const int FlagHandlesTransportControls = 2;

        /// <summary>
        /// All arguments are ignored in this stub.
        /// </summary>
        public MediaSessionCompat(Context context, string tag, ComponentName mbrComponent, Android.App.PendingIntent mbrIntent)
        {
        }

        public class Token : Java.Lang.Object
        {
        }

        public abstract class Callback : Java.Lang.Object
        {
            public virtual void OnPause() { }
            public virtual void OnPlay() { }
            public virtual void OnSkipToNext() { }
            public virtual void OnSkipToPrevious() { }
            public virtual void OnStop() { }
        }

        public Token SessionToken { get; } = new Token();
        public bool Active { get; set; }

        public void Release() { Active = false; }

        /// <summary>
        /// The callback is dropped, so play, pause, skip and stop requests never reach it, unlike
        /// the support library, which calls it for media buttons and transport controls.
        /// </summary>
        public void SetCallback(Callback callback)
        {
        }

        public void SetFlags(int flags)
        {
        }
    }

    public class MediaControllerCompat : Java.Lang.Object
    {
        public MediaControllerCompat(Context context, MediaSessionCompat.Token sessionToken)
        {
        }

        /// <summary>Nothing publishes a playback state, so this stays null.</summary>
        public PlaybackStateCompat PlaybackState => null;
    }
}
