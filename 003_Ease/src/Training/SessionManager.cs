/*
 * Plays one training session at a time through an audio player, tracks its state, reports progress
 * and raises start, cancel and completion events. InitSessionAsync resets state, looks up the
 * session's audio in the training database, prepares the player and then plays. Play, Pause and
 * Stop drive the state machine and by default run on the UI thread. A repeating timer feeds
 * OnProgress, which only moves the reported position forward, and the player's Complete event ends
 * the session. A SessionProgressTable per session collects the start, quit and end timestamps that
 * listeners receive.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Ease.Model;
using Ease.Progress.Model;
using SynaptikonFramework.Interfaces.DebugLog;
using SynaptikonFramework.Interfaces.Language;
using SynaptikonFramework.Interfaces.System;
using SynaptikonFramework.Interfaces.Util;
using SynaptikonFramework.Tracking;
using SynaptikonFramework.Util;

namespace Ease.Training
{
	/// <summary>
	/// Value object from the trainings with Id, SessionId and url
	/// </summary>
	public class SessionVO
	{
		/// <summary>
		/// '.zip' is always appended, so callers pass the address without the extension; 'a/b'
		/// becomes 'a/b.zip'.
		/// </summary>
		public SessionVO(int trainingId, int sessionId, string url)
		{
			TrainingId = trainingId;
			SessionId = sessionId;
			URL = url + ".zip";
		}
        public int TrainingId { get; set;}
        public int SessionId { get; set;}
        public string URL { get; set;}
	}

	/// <summary>
	/// Manages sessions.
	/// </summary>
	public class SessionManager : ISessionManager, IDisposable
	{
		private readonly TrainingDatabaseAccessor _databaseAccessor;
	    private readonly ILogger _logger;
	    private readonly IAudioPlayer _audioPlayer;
		private readonly IAdvancedTimer _progessTimer;
        private readonly ILanguage _language;
		private readonly ITrackingManager _trackingManager;
		private readonly IUIThreadDispatcher _threadDispatcher;

        /// <summary>
        /// Both hold player positions in seconds: _currentTime is the highest position seen or set,
        /// and _pauseTime is the position at the last pause.
        /// </summary>
        private double _currentTime;
        private double _pauseTime;

	    private bool _disposed;

        /// <summary>
        /// Holds the SessionVO of the loaded session
        /// </summary>
        private SessionVO _sessionInfo;

	    /// <summary>
	    /// Base properties for every tracking event of the current session; null until
	    /// InitSessionAsync has prepared the player.
	    /// </summary>
	    private Dictionary<string, object> currentBaseTrackingData;

	    private SessionProgressTable _currentSessionProgress;

	    /// <summary>
		/// Gets length of the session in milliseconds.
		/// </summary>
		public int SessionLength => (int) (_audioPlayer.Duration() * 1000);

		/// <summary>
        /// Occurs when session completed.
        /// </summary>
        public event SessionCompletedHandler SessionCompleted;

        /// <summary>
        /// Occurs when session started.
        /// </summary>
        public event SessionStartedHandler SessionStarted;

        public event SessionCanceledHandler SessionCanceled;

        /// <summary>
        /// Occurs whenever session has some debug output to send.
        /// </summary>
        public event SessionDebugHandler SessionDebug;

	    public event SessionProgressChangedDelegate SessionProgressChangedEvent;
		public event SessionStateChangedDelegate SessionStateChanged;

	    public double LastProgress { get; private set; }

	    private SessionState _currentSessionState = SessionState.Unknown;
		
		/// <summary>
		/// Raises SessionStateChanged only on a real change, so setting the same state twice
		/// notifies once.
		/// </summary>
		public SessionState SessionState {
			get { return _currentSessionState; }
			private set {
				if (value != _currentSessionState) {
					_currentSessionState = value;
					if (SessionStateChanged != null)
                        SessionStateChanged(this.SessionState);
				}
			}
		}
		
		/// <summary>
		/// Initializes a new instance of the <see cref="SessionManager"/> class.
		/// </summary>
		/// <param name="intervalMs">Length of the progress reporting timer</param>
		public SessionManager(
            TrainingDatabaseAccessor databaseAccessor, 
            ILogger logger, 
            IAdvancedTimer progessTimer, 
            IAudioPlayer audioPlayer, 
            ILanguage language, 
            ITrackingManager trackingManager,
			IUIThreadDispatcher threadDispatcher,
			int intervalMs = 40)

		{
			_audioPlayer = audioPlayer;
			_progessTimer = progessTimer;
			_logger = logger;
			_databaseAccessor = databaseAccessor;
		    _currentTime = 0;
            _language = language;

            _audioPlayer.Complete += OnSessionCompleted;
            _progessTimer.InitTimer(intervalMs, OnProgress);
            _trackingManager = trackingManager;
			_threadDispatcher = threadDispatcher;
		}

        /// <summary>
        /// Takes milliseconds and stores seconds, so 90000 becomes 90.0; it moves only the internal
        /// marker used for resuming and progress comparison, not the player.
        /// </summary>
        public void SetProgress(int value)
        {
            _currentTime = value * 0.001f;
        }

		/// <summary>
		/// Starts playback.
		/// </summary>
		public void Play(bool shouldForceUIThread = true)
		{
			if (shouldForceUIThread)
			{
				_threadDispatcher?.Invoke(play);
				return;
			}

			play();
		}

		private void play()
		{
			// Calls in Playing or Stopped are ignored; from any other state playback either starts
			// fresh or resumes after a pause.
			if (SessionState != SessionState.Playing && SessionState != SessionState.Stopped)
			{
				var pauseDetetcted = SessionState == SessionState.Paused;
				if (SessionState == SessionState.Unknown)
				{
					_trackingManager?.TrackEventWithValue("g_session_start", currentBaseTrackingData);
				}
				else if (pauseDetetcted)
				{
					_trackingManager?.TrackEventWithValue("g_session_resume", currentBaseTrackingData);
				}

				// A fresh start resets LastProgress and asks the player to play; when no session
				// is loaded or the player refuses, the session is treated as completed at once.
				if (!pauseDetetcted)
				{
					LastProgress = 0;
					if (_sessionInfo != null)
					{
						if (!_audioPlayer.Play())
						{
							OnSessionCompleted(null, null);
						}
					}
					else
					{
						OnSessionCompleted(null, null);
					}
				}
				else
				{
					/*This is to eleminate a time tracking bug in the Android which sometime reports
				    * an old time spot for the current time of the session player. When this happens we
				    * synch using the audio player's timer.
				    */
					if (_pauseTime == _currentTime)
						_audioPlayer.Continue(0, true);
					else
					{
						// Resumes shifted by the gap between the marker and the pause point:
						// paused at 30 s, then SetProgress(45000), gives Continue(15, false).
						_audioPlayer.Continue(_currentTime - _pauseTime, false);
					}
				}
				SessionState = SessionState.Playing;

				// An interval of zero or less leaves the progress timer off, so no progress events
				// are raised.
				if (_progessTimer.Interval > 0 && !_progessTimer.IsTimerEnabled)
				{
					_progessTimer.StartTimer();
				}

			    // StartTS is stamped and SessionStarted raised once per session, on the first play
			    // after InitSessionAsync; later resumes find StartTS already set.
			    if(_currentSessionProgress != null && _currentSessionProgress.StartTS <= SessionProgressTable.NO_START_TS)
			    {
					_currentSessionProgress.StartTS = TimestampUtil.NowUnixTimestamp();
			        SessionStarted?.Invoke(_currentSessionProgress);
			    }
			}
		}

		/// <summary>
		/// Pauses playback.
		/// </summary>
		public void Pause(bool shouldForceUIThread = true)
		{
			if (shouldForceUIThread)
			{
				_threadDispatcher?.Invoke(pause);
				return;
			}

			pause();
		}

		private void pause()
		{
			// Only a playing session can pause; the current player position becomes both the pause
			// point and the resume marker.
			if (SessionState == SessionState.Playing)
			{
				_trackingManager.TrackEventWithValue("g_session_pause", currentBaseTrackingData);
				SessionState = SessionState.Paused;
				_currentTime = _pauseTime = getCurrentProgress();
				_audioPlayer?.Pause();
			}
		}

		/// <summary>
		/// Stops playback.
		/// </summary>
		public void Stop(bool shouldForceUIThread = true)
		{
			if (shouldForceUIThread)
			{
				_threadDispatcher?.Invoke(stop);
				return;
			}

			stop();
		}

		private void stop()
		{
			// Any state but Stopped can be stopped, including Completed, which then still raises
			// SessionCanceled.
			if (SessionState != SessionState.Stopped)
			{
				SessionState = SessionState.Stopped;

				var ts = "ts_stop";

				// Track session stop event
				if (currentBaseTrackingData != null)
				{
					// Copies the base data so the stop position is added only to this event and
					// not to later ones.
					var trackingData = new Dictionary<string, object>(currentBaseTrackingData);
					if (!trackingData.ContainsKey(ts))
					{
						trackingData.Add(ts, getCurrentProgress());
					}
					_trackingManager?.TrackEventWithValue("g_session_stopped", trackingData);
				}

			    if(_currentSessionProgress != null)
                {
                    _currentSessionProgress.QuitPosition = (int)getCurrentProgress();
                }
				// Listeners get the progress row with QuitPosition in whole seconds, or null if no
				// session was initialised.
				SessionCanceled?.Invoke(_currentSessionProgress);
				_audioPlayer?.Stop();
				
				if (_progessTimer != null && _progessTimer.IsTimerEnabled)
				{
					_progessTimer.StopTimer();
				}
			}
		}

        public async Task InitSessionAsync(int trainingId, int sessionId, int duration, int instructionLevel, int sessionPosition, int userId)
        {
            try
            {
                // State is reset before the awaits so that no progress row or tracking data of the
                // previous session remains while the new one loads.
                LastProgress = 0;
                SessionState = SessionState.ToBeStarted;
                _currentTime = 0;
                _currentSessionProgress = null;
                currentBaseTrackingData = null;

                _audioPlayer?.Stop();
                
                // A failure here, while preparing the player or later is only logged; the session
                // then stays in ToBeStarted without playing.
                _sessionInfo = await _databaseAccessor.GetSession(trainingId, sessionId, userId);

                await _audioPlayer?.PrepareSession(_sessionInfo.URL);

                _logger.LogMessage(LogLevel.Debug, "CreateSessionAsync");

                currentBaseTrackingData = new Dictionary<string, object>();
                currentBaseTrackingData.Add("trainingId", trainingId);
                currentBaseTrackingData.Add("sessionId", sessionId);
                currentBaseTrackingData.Add("duration", duration);
                currentBaseTrackingData.Add("instructionLevel", instructionLevel);
                _trackingManager?.SetUserProperty("current_session", sessionId.ToString());

                _currentSessionProgress = new SessionProgressTable(sessionId, trainingId);
				
				_audioPlayer?.SetMediaPlayerInfo(true, "lock_thumb_course_" + trainingId, _language.GetString(AppLanguageConstants.TrainingSessionTitle + trainingId + "_" + sessionPosition), duration);

				Play();
            }
            catch (System.Exception e)
            {
                _logger.LogMessage(LogLevel.Error, "Playlist creation failed " + e.Message);
            }
        }

        public void UpdateNotification()
        {
            if(this.SessionState == SessionState.Playing)
                _audioPlayer?.SetMediaPlayerInfo(true);
        }


        /// <summary>
        /// Runs on each timer tick; the work is moved onto the UI thread and acts only while
        /// playing.
        /// </summary>
        private void OnProgress(object o, EventArgs e)
		{
			_threadDispatcher?.Invoke(() =>
			{
				if (SessionState == SessionState.Playing)
				{
					LastProgress = getCurrentProgress();
					// Only forward movement is reported, so a position at or behind the last one
					// raises no event; the reported value is capped at the player's duration.
					if (_currentTime < LastProgress)
					{
						_currentTime = LastProgress;
						SessionProgressChangedEvent?.Invoke(Math.Min(_audioPlayer.Duration(), LastProgress));
					}
				}
			});
		}

	    private double getCurrentProgress()
        {
            return _audioPlayer.CurrentPosition();
        }

	    /// <summary>
	    /// Reached from the player's Complete event and from play() when nothing can be played; it
	    /// marks the session Completed, stops timer and player, and hands the progress row with a
	    /// fresh EndTS to SessionCompleted.
	    /// </summary>
	    private void OnSessionCompleted(object sender, string sampleUrl)
	    {
			_threadDispatcher?.Invoke(() =>
			{
				SessionState = SessionState.Completed;
				_currentTime = 0;
				_logger.LogMessage(LogLevel.Debug, "Session Complete");

				if (currentBaseTrackingData != null)
				{
					_trackingManager.TrackEventWithValue("g_session_completed", currentBaseTrackingData);
				}

				_progessTimer?.StopTimer();
				_audioPlayer?.Stop();
				SessionCompleted?.Invoke(GetProgress);
			});
		}

		/// <summary>
		/// Each read overwrites EndTS with the current time; null if no session has been
		/// initialised.
		/// </summary>
		public SessionProgressTable GetProgress
		{
			get
			{
				if (_currentSessionProgress != null)
				{
					_currentSessionProgress.EndTS = TimestampUtil.NowUnixTimestamp();
				}
				return _currentSessionProgress;
			}
		}

		/// <summary>
		/// Stops the progress timer, detaches from the player's end and releases the player.
		/// </summary>
		public void Dispose()
		{
			// The flag makes a second Dispose a no-op; unsubscribing before disposal keeps a late
			// Complete event from reaching this manager.
			if (!_disposed)
			{
				_disposed = true;
				_progessTimer?.StopTimer();
				_audioPlayer.Complete -= OnSessionCompleted;
				_audioPlayer?.Stop();
				_audioPlayer?.Dispose();
			}
		}
	}
}
