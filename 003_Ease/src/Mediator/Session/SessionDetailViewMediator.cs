/*
 * Mediates between the session player view and the session manager. Player commands and seek
 * requests from the view become session manager calls. The manager's progress, state, completion
 * and cancel events go back to the view as value objects. ViewStarted must run first: it
 * subscribes the handlers, loads the user id that later statistics reads use, and sends the
 * balloon index and current state. Completion or cancel unsubscribes everything through CleanUp
 * before the progress record is saved and uploaded.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Ease.Interface;
using Ease.Mediator.Session.ValueObjects;
using Ease.Model;
using Ease.Model.Statistics;
using Ease.Progress.Model;
using Ease.Training;
using SynaptikonFramework.Database.Statistics;
using SynaptikonFramework.Tracking;
using SynaptikonFramework.Interfaces.DebugLog;
using SynaptikonFramework.MVC;
using SynaptikonFramework.Schedulemanager.Interfaces;
using SynaptikonFramework.Interfaces.System;
using SynaptikonFramework.Xamarin.Feedback;
using SynaptikonFramework.Interfaces.User;

namespace Ease.Mediator.Session
{
	public class SessionDetailViewMediator : EaseThreadSafeBaseMediator
	{
		private readonly ISessionManager _sessionManager;
        private readonly ISessionProgressManager _sessionProgressManager;
        private readonly IStatisticsAccessor _statisticsAccessor;
        private readonly IUserManager _userManager;
        private readonly ITrackingManager _trackingManager;
		/// <summary>
		/// Set in ViewStarted and used for every statistics lookup; it stays 0 until that await
		/// finishes.
		/// </summary>
		private int _userId;
        /// <summary>
        /// Guards CleanUp so the handlers are removed only once; ViewStarted clears it so a later
        /// start can subscribe again.
        /// </summary>
        private bool _cleanedUp;
        private int _balloonIndex;
        /// <summary>
        /// Cleared at the end of the first start that finds the session not completed.
        /// </summary>
        private bool _firstStart = true;

		public SessionDetailViewMediator(IMVCView view,
		                                       ISessionManager sessionManager,
                                               ISessionProgressManager sessionProgressManager,
		                                       IEaseViewManager viewManager,
		                                       ILogger logger,
                                               IScheduledTasksManager scheduledTasksManager,
                                               EaseAppState appState,
                                               IStatisticsAccessor statisticsAccessor,
                                               IUserManager userManager,
                                               ITrackingManager trackingManager,
                                               IUserFeedbackHelper userFeedbackHelperFactory,                                                 
		                                       IUIThreadDispatcher threadDispatcher)
			: base(view, viewManager, logger, scheduledTasksManager, appState, threadDispatcher, userFeedbackHelperFactory)
		{
			_sessionManager = sessionManager;
            _sessionProgressManager = sessionProgressManager;
            _statisticsAccessor = statisticsAccessor;
            _userManager = userManager;
            _trackingManager = trackingManager;
		}

		#region Processing data from the view

		/// <summary>
		/// Handles the two session messages itself and forwards everything else to the base
		/// mediator.
		/// </summary>
		protected override async Task ProcessViewData(IViewValueObject data)
		{
            if (data is PlayerControlVO)
            {
                var controlType = (data as PlayerControlVO).ControlType;

                switch (controlType)
                {
                    case PlayerControlVO.TYPE.Play:
                        _sessionManager?.Play(true);
                        break;
                    case PlayerControlVO.TYPE.Pause:
                        _sessionManager?.Pause(true);
                        break;
                    case PlayerControlVO.TYPE.Stop:
                        _sessionManager?.Stop(true);
                        break;
                    // Reached for Toggle: it pauses when playing, resumes when paused, and does
                    // nothing in any other state.
                    default:
						if (_sessionManager.SessionState == SessionState.Playing)
						{
	                        _sessionManager?.Pause(true);
						}
						else if (_sessionManager.SessionState == SessionState.Paused)
						{
							_sessionManager?.Play(true);
						}
                        break;
                }
            }
		    else if (data is SessionProgressUpdateVO)
		    {
                var progress = (data as SessionProgressUpdateVO).Progress;
                // Converts the view's fraction into a position in session-length units and
                // truncates it, e.g. 0.25 of a 600 length sets 150.
                _sessionManager?.SetProgress((int)(progress * _sessionManager.SessionLength));
		    }
		    else
		    {
				await base.ProcessViewData(data);
		    }

		}

		#endregion
        
        protected async override Task ViewStarted(Dictionary<string, string> viewExtraData)
		{
            // Cleared before subscribing so a later CleanUp detaches these handlers again.
            _cleanedUp = false;
            _sessionManager.SessionProgressChangedEvent += sessionProgressChangedEvent;
            _sessionManager.SessionStateChanged += notifySessionStateChanged;
            _sessionManager.SessionCompleted += storeSessionProgress;
            _sessionManager.SessionCanceled += storeSessionProgress;

            // Fetched before the balloon lookup and state notification, which both read statistics
            // for this user.
            _userId = await _userManager.GetCurrntUserId(false);
            if (_sessionManager.SessionState == SessionState.Completed)
            {
                // A session that finished while the view was away is saved at once; this also
                // unsubscribes the handlers through CleanUp and skips the balloon and progress
                // updates.
                storeSessionProgress(_sessionManager.GetProgress);
            }
            else  
            {
                _balloonIndex = 0;
                // Falls back to index 0 when the user has no stored balloon statistic.
                var balloonIndexStat = await _statisticsAccessor.GetValueForStatistic(StatisticFactory.BalloonColour(), _userId);
                if (balloonIndexStat.Exists)
                {
                    _balloonIndex = balloonIndexStat.IntValue;
                }
                UpdateView(new balloonInfoLoadedVO(_balloonIndex));
                notifySessionStateChanged(_sessionManager.SessionState);

                // On a repeated start the last progress is pushed so the view resumes at the right
                // spot; the first start only refreshes the notification.
                if (!_firstStart)
                {
                    sessionProgressChangedEvent(_sessionManager.LastProgress);
                }
                else
                {
                    _sessionManager.UpdateNotification();
                }

                _firstStart = false; 
            }
        }

        /// <summary>
        /// Skips the update when the length is 0; otherwise it scales progress by 1000 and
        /// truncates, e.g. 0.4567 becomes 456.
        /// </summary>
        void sessionProgressChangedEvent(double progress)
        {
            var sessionDuration = _sessionManager.SessionLength;
            if (sessionDuration != 0)
            {
                UpdateView(new SessionProgressUpdateVO((int)(progress*1000), sessionDuration));
            }
        }

        /// <summary>
        /// The statistic is read off the UI thread and the view is updated on it. The Saved state
        /// is shown even when the length is 0; a state the session has already left is not shown.
        /// </summary>
        async void notifySessionStateChanged(SessionState newState)
        {
            var instructionLevelStat = await _statisticsAccessor.GetValueForStatistic(StatisticFactory.SessionInstructionLevel(), _userId);
            _iUIThreadDispatcher?.Invoke(
                () =>
                {
                    if ((_sessionManager.SessionLength != 0 && newState == _sessionManager.SessionState) || newState == SessionState.Saved)
                    {
                        // The cast relies on the app state being the EaseAppState passed to the
                        // constructor.
                        UpdateView(new CurrentSessionInfoVO(_sessionManager.SessionLength, instructionLevelStat.IntValue, ((EaseAppState)_appState).CurrentTrainingId, newState));
                    }
                });            
        }

        /// <summary>
        /// Handler for both completion and cancel. It unsubscribes first so no further events reach
        /// this mediator, then tracks specific finished sessions, saves the record, shows the Saved
        /// state and posts progress to the server. Because it is async void, the event raiser does
        /// not wait for the save or the upload.
        /// </summary>
        async void storeSessionProgress(SessionProgressTable sessionProgress)
        {
            CleanUp();

            if (sessionProgress!= null && sessionProgress.IsSessionFinished)
            {
                // Only training 1's sessions 1 and 3 send tracking events; other finished sessions
                // are not tracked.
                if (sessionProgress.TrainingId == 1 && sessionProgress.SessionId == 1)
                {
                    _trackingManager?.TrackAdjustEvent("<ADJUST_EVENT_TOKEN_SESSION_1_FINISHED>");
                }
                else if (sessionProgress.TrainingId == 1 && sessionProgress.SessionId == 3)
                {
                    _trackingManager?.TrackAdjustEvent("<ADJUST_EVENT_TOKEN_SESSION_3_FINISHED>");
                }
            }

            // Without a progress manager nothing is saved, the Saved state is not shown and
            // nothing is posted.
            if (_sessionProgressManager != null)
            {
                if (sessionProgress != null)
                {
                    await _sessionProgressManager.SaveOrUpdateSessionProgress(sessionProgress);
                }
                // Sent even when the record was null, since the notify check lets Saved through
                // regardless of session length.
                notifySessionStateChanged(SessionState.Saved);
                await _sessionProgressManager.PostUserProgressToTheServer();
            }
        }

        /// <summary>
        /// Unsubscribes only on the first Dispose, then always lets the base dispose.
        /// </summary>
        public override void Dispose()
		{
			if (!_isDisposed)
			{
				CleanUp();
			}
			base.Dispose();
        }

		/// <summary>
		/// Repeated calls, or a null session manager, do nothing.
		/// </summary>
		public void CleanUp()
        {
            if (!_cleanedUp && _sessionManager != null)
            {
                _cleanedUp = true;
                _sessionManager.SessionProgressChangedEvent -= sessionProgressChangedEvent;
                _sessionManager.SessionStateChanged -= notifySessionStateChanged;
                _sessionManager.SessionCompleted -= storeSessionProgress;
                _sessionManager.SessionCanceled -= storeSessionProgress;
            }
        }
	}
}
