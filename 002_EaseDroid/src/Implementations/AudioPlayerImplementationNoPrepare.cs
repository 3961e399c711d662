/*
 * Plays one unzipped audio file with Android's MediaPlayer while keeping a bound
 * RemoteCommandCenterHandler service informed of the play state. PrepareSession must run first to
 * set the file path. Play then creates a fresh player, binds the service on first use and prepares
 * it, and OnPrepared starts playback. After Pause, a Stop releases only the player and keeps the
 * service and notifications; a Stop without Pause also unbinds, stops the service and clears
 * notifications. Completion, errors, Stop and Dispose all release through releaseMp and null the
 * player, but only completion raises Complete.
 */
using Android.Content;
using Android.Media;
using Android.OS;
using Android.Runtime;
using Autofac;
using Ease.Helper;
using Ease.Training;
using SynaptikonFramework.Interfaces.DebugLog;
using System;
using System.Threading.Tasks;
using static Android.Media.MediaPlayer;

namespace Ease.Droid.Implementations
{
    /// <summary>
    /// Extends Java.Lang.Object so that the instance itself can be handed to MediaPlayer as its
    /// prepared, error and completion listener.
    /// </summary>
    public class AudioPlayerImplementationNoPrepare : Java.Lang.Object, IAudioPlayer, Android.Media.MediaPlayer.IOnPreparedListener, Android.Media.MediaPlayer.IOnErrorListener, Android.Media.MediaPlayer.IOnCompletionListener
    {
        private readonly Context _context;
        private readonly ILogger _logger;
        private readonly IUnzipper _unzipper;

        private bool _disposed = false;

        private MediaPlayer _player;
        /// <summary>
        /// Set by Pause and cleared by Continue and at the end of Stop. While it is true, Stop
        /// keeps the service binding.
        /// </summary>
        bool _stopFromPause;
        string _soundFilePath;
        /// <summary>
        /// Artwork and album from the first SetMediaPlayerInfo call, which the one-argument
        /// overload passes on.
        /// </summary>
        string _artWork;
        string _album;
        Intent _serviceIntent;
        private MediaPlayerServiceConnection _mediaPlayerServiceConnection;
        /// <summary>
        /// The activity used to bind, kept so that unbinding and stopping the service use the same
        /// context.
        /// </summary>
        Context _bindContext;

        public AudioPlayerImplementationNoPrepare(Context context, ILogger logger, IUnzipper unzipper)
        {
            this._logger = logger;
            this._context = context;
            this._unzipper = unzipper;
        }

        /// <summary>
        /// Used by the Xamarin runtime to wrap an existing Java instance. The injected context,
        /// logger and unzipper stay null on this path.
        /// </summary>
        public AudioPlayerImplementationNoPrepare(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer)
        {
        }

        /// <summary>
        /// Holds the service binder only while connected. The setters do nothing before
        /// OnServiceConnected or after a disconnect, so updates made in those windows are dropped.
        /// </summary>
        private class MediaPlayerServiceConnection : Java.Lang.Object, IServiceConnection
        {
            IBinder _service;

            public MediaPlayerServiceConnection() { }
            public void OnServiceConnected(ComponentName name, IBinder service)
            {
                _service = service;
            }

            public void OnServiceDisconnected(ComponentName name)
            {
                _service = null;
            }

            public void SetPlayingState(bool playState)
            {
                if (_service != null)
                {
                    (_service as MediaPlayerServiceBinder).SetPlayState(playState);
                }
            }

            public void SetTitle(string title)
            {
                if (_service != null)
                {
                    (_service as MediaPlayerServiceBinder).SetTitle(title);
                }
            }
        }

        /// <summary>
        /// Exposed only through the explicit IAudioPlayer.Complete, so subscribers must hold the
        /// interface type.
        /// </summary>
        private event EventHandler<string> _complete;

        event EventHandler<string> IAudioPlayer.Complete
        {
            add { _complete += value; }
            remove { _complete -= value; }
        }

        public double CurrentPosition()
        {
            if (_player != null)
            {
                try
                {
                    // MediaPlayer reports milliseconds, so 12800 ms becomes 12.8 seconds. Any
                    // exception is logged, and 0 is returned instead.
                    return _player.CurrentPosition * 0.001f;
                }
                catch (Exception e)
                {
                    _logger.LogMessage(LogLevel.Warning, $"Error getting current position {e.Message}");
                }
            }
            return 0.0;
        }

        public double Duration()
        {
            if (_player != null)
            {
                return _player.Duration * 0.001f;
            }

            return 0.0f;
        }

        public void Pause()
        {
            _logger.LogMessage(LogLevel.Warning, "Pausing");
            SetMediaPlayerInfo(false);
            // The flag tells a later Stop to skip unbinding, so the media notification survives
            // the pause.
            _stopFromPause = true;
            _player?.Pause();
        }

        public void Continue(double timeDifference, bool justContinue = false)
        {
            _stopFromPause = false;
            // justContinue resumes where the player stopped. Otherwise playback first jumps by
            // timeDifference seconds from the current position.
            if (justContinue)
            {
                _player?.Start();
            }
            else
            {

                // The target is truncated to whole seconds: 12.8 s plus 5.5 s gives 18, so SeekTo
                // receives 18000 ms.
                var targetSeconds = (int)(CurrentPosition() + timeDifference);
                _player?.SeekTo(targetSeconds * 1000);
                _player?.Start();
            }

            SetMediaPlayerInfo(true);

        }

        public void Stop(bool fullStop)
        {
            _logger.LogMessage(LogLevel.Warning, "Stopping");
            try
            {
                // A release failure is logged and doesn't prevent the service teardown below.
                releaseMp(_player, true);
                _player = null;
            }
            catch (Exception ex)
            {
                _logger.LogMessage(LogLevel.Warning, $"Stop failed {ex.Message}");
            }
            // After a Pause the service and notifications are kept. Otherwise the connection is
            // unbound, then the started service is stopped, each in its own try so one failure
            // doesn't skip the other, and finally all notifications are stopped.
            if (!_stopFromPause)
            {
                try
                {
                    if (_mediaPlayerServiceConnection != null)
                    {
                        _bindContext.UnbindService(_mediaPlayerServiceConnection);
                    }

                    _mediaPlayerServiceConnection?.Dispose();
                    _mediaPlayerServiceConnection = null;
                }
                catch (Exception ex)
                {
                    _logger.LogMessage(LogLevel.Error, "Error occured at stopping with mediaplayerserviceconnection " + ex.Message);
                }

                try
                {
                    if (_serviceIntent != null)
                    {
                        _bindContext.StopService(_serviceIntent);
                    }

                    _serviceIntent?.Dispose();
                    _serviceIntent = null;
                }
                catch (Exception ee)
                {
                    _logger.LogMessage(LogLevel.Error, "Error occured at stopping session with remoteCommandCenterHandler " + ee.Message);
                }

                RemoteCommandCenterHandler.StopAllNotifications();
            }
            // Cleared so that the next Stop without a new Pause does a full teardown.
            _stopFromPause = false;
        }

        public bool Play()
        {
            try
            {
                // An empty or missing path logs an error and returns false without creating a
                // player.
                bool fileExists = System.IO.File.Exists(_soundFilePath);
                if (!String.IsNullOrEmpty(_soundFilePath) && fileExists)
                {
                    // A new player is created on each call. SetMediaPlayerInfo binds the service
                    // on the first call, before the source is set.
                    _player = new MediaPlayer();
                    _player.SetWakeMode(_context, WakeLockFlags.Partial);
                    SetMediaPlayerInfo(true);
                    _player?.SetDataSource(_soundFilePath);
                    _player?.SetOnErrorListener(this);
                    _player?.SetOnCompletionListener(this);
                    _player?.SetOnPreparedListener(this);
                    // Prepare is synchronous, and playback itself starts in OnPrepared. True means
                    // preparation succeeded, not that sound is already playing.
                    _player?.Prepare();
                    return true;
                }
                _logger.LogMessage(LogLevel.Error, "Play failed " + _soundFilePath + " dont have corresponding file.");
            }
            catch (Java.Lang.IllegalStateException ex)
            {
                _logger.LogMessage(LogLevel.Error, "Play failed " + _soundFilePath + " " + ex.Message);
            }
            catch (Exception ex)
            {
                _logger.LogMessage(LogLevel.Error, "Play failed " + _soundFilePath + " " + ex.Message);
            }
            return false;
        }

        /// <summary>
        /// Listeners are cleared before Reset and Release so the released player calls nothing back
        /// into this object. stop false skips Stop, as after completion. Exceptions are logged as
        /// warnings rather than thrown, so callers like Stop and OnError continue.
        /// </summary>
        private void releaseMp(MediaPlayer mp, bool stop = true)
        {
            try
            {
                if (mp != null)
                {
                    if (stop && mp != null) mp.Stop();

                    if (mp != null) mp.SetOnErrorListener(null);
                    if (mp != null) mp.SetOnCompletionListener(null);
                    if (mp != null) mp.SetOnPreparedListener(null);
                    if (mp != null) mp.Reset();
                    if (mp != null) mp.Release();
                }
            }
            catch (Exception ex)
            {
                _logger.LogMessage(LogLevel.Warning, $"Release MP Failed {ex.Message}");
            }
        }

        public async Task PrepareSession(string soundId)
        {
            // Unzip yields the local file path that Play later checks and plays.
            _soundFilePath = await _unzipper.Unzip(soundId);
        }

        /// <summary>
        /// Only the first call, made while no service intent exists, stores artwork and album,
        /// builds the intent and binds with AutoCreate from the current activity. Later calls only
        /// pass the play state to the connection and ignore the other arguments.
        /// </summary>
        public void SetMediaPlayerInfo(bool isPlaying, string artWorkLocation, string albumTitle, int duration, int elapsed)
        {
            if (_serviceIntent == null)
            {
                _artWork = artWorkLocation;
                _album = albumTitle;
                _serviceIntent = new Intent(Plugin.CurrentActivity.CrossCurrentActivity.Current.Activity, typeof(RemoteCommandCenterHandler));
                _serviceIntent.PutExtra("albumTitle", albumTitle);
                _serviceIntent.PutExtra("artWorkLocation", artWorkLocation);
                _serviceIntent.PutExtra("isPlaying", isPlaying);
                _mediaPlayerServiceConnection = new MediaPlayerServiceConnection();

                _bindContext = Plugin.CurrentActivity.CrossCurrentActivity.Current.Activity;
                _bindContext.BindService(_serviceIntent, _mediaPlayerServiceConnection, Bind.AutoCreate);
            }
            else
            {
                _mediaPlayerServiceConnection.SetPlayingState(isPlaying);
            }
        }

        public void SetMediaPlayerInfo(bool isPlaying)
        {
            // Passes the stored artwork and album, which are still null if the first bind comes
            // through this overload.
            SetMediaPlayerInfo(isPlaying, _artWork, _album, 0, 0);
        }

        /// <summary>
        /// Managed cleanup runs once and only for an explicit Dispose, while the base dispose
        /// always runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                if (disposing)
                {
                    _mediaPlayerServiceConnection?.Dispose();
                    _logger.LogMessage(LogLevel.Warning, $"Dispose called");
                    releaseMp(_player, true);
                    _player = null;
                }
                _disposed = true;
            }
            base.Dispose(disposing);
        }

        public void OnPrepared(MediaPlayer mp)
        {
            try
            {
                // Seeks to the start and then plays. A failure is logged and leaves the player
                // unstarted.
                if (mp != null) mp.SetOnPreparedListener(null);
                if (mp != null) mp.SeekTo(0);
                if (mp != null) mp.Start();
            }
            catch (Exception ex)
            {
                _logger.LogMessage(LogLevel.Warning, $"Prepare MP Failed {ex.Message}");
            }
        }

        /// <summary>
        /// Returning true marks the error as handled, so MediaPlayer does not go on to call
        /// OnCompletion, and Complete is not raised for a failed playback.
        /// </summary>
        public bool OnError(MediaPlayer mp, [GeneratedEnum] MediaError what, int extra)
        {
            _logger.LogMessage(LogLevel.Error, "Play failed " + _soundFilePath + " " + extra + " - " + what);
            try
            {
                releaseMp(mp, true);
            }
            catch (Exception ex)
            {
                _logger.LogMessage(LogLevel.Warning, $"Failed to stop MP, it was not playing anymore {ex.Message}");
            }

            _player = null;
            return true;
        }

        /// <summary>
        /// The player has already finished, so it is released without Stop. Complete carries the
        /// file path of the sound that ended.
        /// </summary>
        public void OnCompletion(MediaPlayer mp)
        {
            releaseMp(mp, false);
            _player = null;
            _complete?.Invoke(this, _soundFilePath);
        }
    }
}
