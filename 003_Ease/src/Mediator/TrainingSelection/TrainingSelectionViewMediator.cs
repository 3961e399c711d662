/*
 * Lists the available trainings and reacts when the user picks one. ViewStarted loads every
 * training, keeps only type 3 when mini sessions are shown (otherwise everything except type 3),
 * and pushes items carrying progress and a highlight color to the view. ProcessViewData handles a
 * selection: in mini-session mode an unlocked training gets the files for its first session, and
 * the session starts directly or after the download finishes, while a locked one goes to checkout;
 * in detail mode it opens the training detail view. _playingTrainingId and _selectedSessionId
 * carry the choice from selection through the download handlers into startSession.
 */
using System;
using System.Collections.Generic;
using Ease.Interface;
using Ease.Model;
using Ease.Model.FileManager;
using Ease.Training;
using SynaptikonFramework.Database.Statistics;
using Ease.Mediator.TrainingSelection.ValueObjects;
using Ease.Mediator.Session.ValueObjects;
using Ease.Progress;
using System.Linq;
using Ease.Training.Model;
using Ease.Training.Model.Configuration;
using SynaptikonFramework.Interfaces.DebugLog;
using SynaptikonFramework.Interfaces.Inventory;
using SynaptikonFramework.Interfaces.Language;
using SynaptikonFramework.Interfaces.RemoteConfig;
using SynaptikonFramework.Interfaces.System;
using SynaptikonFramework.Interfaces.User;
using SynaptikonFramework.MVC;
using SynaptikonFramework.Schedulemanager.Interfaces;
using SynaptikonFramework.Tracking;
using SynaptikonFramework.Xamarin.Feedback;
using Ease.Model.Statistics;
using System.Threading.Tasks;

namespace Ease.Mediator.TrainingSelection
{
	public class TrainingSelectionViewMediator : EaseThreadSafeBaseMediator
	{
		private readonly ITrainingManager _trainingManager;

		private readonly ISessionManager _sessionMananger;

		private readonly IStatisticsAccessor _statisticsAccessor;

		private readonly IInventoryManager _inventoryManager;

		private readonly ILanguage _language;

		private readonly IUserManager _userManager;

		private readonly IUIThreadDispatcher _uIThreadDispatcher;

		private readonly IFileManager _fileManager;

		private readonly SessionProgressDatabaseAccessor _sessionProgressDatabaseAccessor;

		private readonly IRemoteConfiguration _remoteConfiguration;

		/// <summary>
		/// Decides both which trainings ViewStarted lists and which branch a selection takes in
		/// ProcessViewData.
		/// </summary>
		private readonly bool _showMiniSessions;

		private readonly ITrackingManager _trackingManager;

		private bool _regularTrainingDetailNavigation;

		private int _playingTrainingId;

		/// <summary>
		/// Set to -1 when the download popup is removed.
		/// </summary>
		private int _selectedSessionId;

		/// <summary>
		/// Sent to the session view through ToString(), which gives decimal digits (12311250), not
		/// the hex form used for training colors.
		/// </summary>
		private readonly int defaultGradientColor = 0xbbdad2;

		/// <summary>
		/// Hides the base field with a typed view; the constructor only accepts an EaseAppState, so
		/// the cast matches what was passed in.
		/// </summary>
		private new EaseAppState _appState => (EaseAppState)base._appState;

		public TrainingSelectionViewMediator (
			IMVCView view,
			IEaseViewManager viewManager,
			ILogger logger,
			IScheduledTasksManager scheduledTasksManager,
			EaseAppState appState,
			ITrainingManager trainingManager,
			IInventoryManager inventoryManager,
			ILanguage language,
			IUserManager userManager,
			IUserFeedbackHelper userFeedbackHelperFactory,
			SessionProgressDatabaseAccessor sessionProgressDatabaseAccessor,
			IFileManager fileManager,
			IUIThreadDispatcher uIThreadDispatcher,
			IRemoteConfiguration remoteConfiguration,
			ITrackingManager trackingManager,
			bool showMiniSessions,
			ISessionManager sessionManager,
			IStatisticsAccessor statisticsAccessor,
			bool regularTrainingDetailNavigation = false
		) : base(
			view,
			viewManager,
			logger,
			scheduledTasksManager,
			appState,
			uIThreadDispatcher,
			userFeedbackHelperFactory
		)
		{
			_trainingManager = trainingManager;
			_inventoryManager = inventoryManager;
			_language = language;
			_userManager = userManager;
			_remoteConfiguration = remoteConfiguration;
			_fileManager = fileManager;
			_sessionProgressDatabaseAccessor = sessionProgressDatabaseAccessor;
			_showMiniSessions = showMiniSessions;
			_sessionMananger = sessionManager;
			_uIThreadDispatcher = uIThreadDispatcher;
			_statisticsAccessor = statisticsAccessor;
			_regularTrainingDetailNavigation = regularTrainingDetailNavigation;
			_trackingManager = trackingManager;
		}

		protected async override Task ProcessViewData (IViewValueObject data)
		{
			// Base processing runs before any training-specific handling.
			await base.ProcessViewData (data);
			var trainingSelectedVO = data as TrainingSelectedVO;
			if (trainingSelectedVO != null) {
				if (_showMiniSessions) {
					if (trainingSelectedVO.Training.Unlocked) {
						_playingTrainingId = trainingSelectedVO.Training.Id;
						// The session is the first entry of the training's session collection, in
						// its enumeration order.
						_selectedSessionId = trainingSelectedVO.Training.Progress.Sessions.First ().Value.SessionId;
						var downloadStatus = await _fileManager.CheckAndDownloadFilesForSession (_playingTrainingId, _selectedSessionId);

						// No internet or a failed check reports a failed start. Still downloading
						// means waiting on file events. Anything else means the files are ready,
						// so the session starts at once.
						if (!downloadStatus.HasInternet || downloadStatus.State == DownloadState.Error) {
							UpdateView (new SessionStartFailedVO (true));
						} else if (downloadStatus.State == DownloadState.Downloading) {
							// These handlers stay attached until a Completed event arrives or
							// DownloadPopupRemovedVO is received.
							_fileManager.DownloadSingleFileCompleted += onFileDownloaded;
							_fileManager.DownloadProgressEvent += onFileProgressHandler;
							UpdateView (new UpdateDownloadStatusVO (downloadStatus));
						} else {
							startSession (_selectedSessionId);
						}
					} else {
						// Locked trainings send the user to checkout instead of starting a
						// session.
						_actionViewManager.JumpToView (ViewEnumeration.Checkout);
					}
				} else if (_regularTrainingDetailNavigation) {
					// Only this mode opens the training detail; with neither mode flag set, selecting a
					// training does nothing.
					_trackingManager?.TrackEventWithIntValue (string.Format ("v_{0}", ViewEnumeration.TrainingDetailView.ToString ().ToLower ()), new Dictionary<string, int> {
						{ "trainingId", trainingSelectedVO.Training.Id }
					});
					// Everything passed to the detail view is a string; the color is written as
					// uppercase hex.
					var viewValues = new Dictionary<string, string> {
						{ ViewExtraDataEnums.DashboardViewExtraData.LoadTraining.ToString(), trainingSelectedVO.Training.Id.ToString() },
						{ ViewExtraDataEnums.DashboardViewExtraData.TrainingType.ToString(), trainingSelectedVO.Training.Type.ToString() },
						{ ViewExtraDataEnums.DashboardViewExtraData.ExtraInfo_TrainingPicture.ToString(), trainingSelectedVO.Training.Picture },
						{ ViewExtraDataEnums.DashboardViewExtraData.ExtraInfo_TrainingTitle.ToString(), trainingSelectedVO.Training.Name },
						{ ViewExtraDataEnums.DashboardViewExtraData.ExtraInfo_TrainingColor.ToString(), trainingSelectedVO.Training.Color.ToString("X") }
					};
					_actionViewManager.JumpToView (ViewEnumeration.TrainingDetailView, ViewMangerTansition.None, viewValues);
				}
			} else {
				// Detaching here stops a download that finishes later from starting a session the
				// user has dismissed.
				if (data is DownloadPopupRemovedVO) {
					_fileManager.DownloadSingleFileCompleted -= onFileDownloaded;
					_fileManager.DownloadProgressEvent -= onFileProgressHandler;
					_selectedSessionId = -1;
				}
			}
		}

		protected async override Task ViewStarted (Dictionary<string, string> viewExtraData)
		{
			var trainings = await _trainingManager.GetAllTrainings ();

			var premium = await _inventoryManager.IsUserHavingStatus (InventoryEnums.UserStatus.Education);

			var userId = await _userManager.GetCurrntUserId ();
			var trainingItems = new List<TrainingSelectionItemVO> ();
			// Counts null entries in the training list.
			var trainingsNull = 0;
			foreach (var training in trainings) {
				// Together with the next check, mini-session mode keeps only type 3 and the other
				// mode keeps everything else. A null training has a null Type, so it is counted
				// only when mini sessions are off.
				if (training?.Type != 3 || _showMiniSessions) {
					if (training?.Type == 3 || !_showMiniSessions) {
						if (training == null) {
							trainingsNull++;
						} else {
							// The app's current training gets the darker color.
							var color = training.Id == _appState.CurrentTrainingId ? 0x1b4754 :
													0x37a79b;

							// Progress is fetched one training at a time, so the view update waits
							// for all of these calls.
							var trainingDetailedProgress = await _sessionProgressDatabaseAccessor.GetTrainingDetailedInfo (userId, training.Id, premium, false);
							// Name and description are language keys built by appending the id,
							// for example TrainingName followed by 5. A training counts as
							// available when the user has Education status or its type is 0.
							trainingItems.Add (
								new TrainingSelectionItemVO (
									training.Id,
									training.Type,
									AppLanguageConstants.TrainingName + training.Id,
									AppLanguageConstants.TrainingDescription + training.Id,
									"training_picture_" + training.Id,
									premium || training.Type == 0,
									_language,
									trainingDetailedProgress,
									color
								)
							);
						}
					}
				}
			}
			// A single null training suppresses the whole update; the view then receives no list
			// at all.
			if (trainingsNull > 0) {
				_logger.LogMessage (LogLevel.Warn, " getTrainingsData() " + trainingsNull + " trainings where null");
			} else {
				UpdateView (new TrainingSelectionViewUpdateVO (trainingItems.ToArray ()));
			}
		}

		/// <summary>
		/// Only a Completed state detaches both handlers and starts the stored session; any other
		/// state is forwarded so the popup can show it.
		/// </summary>
		private void onFileDownloaded (object sender, EventArgs e)
		{
			var fileDownloadedEventArgs = e as FileDownloadedEventArgs;
			if (fileDownloadedEventArgs != null) {
				if (fileDownloadedEventArgs.DownloadStatus.State == DownloadState.Completed) {
					_fileManager.DownloadSingleFileCompleted -= onFileDownloaded;
					_fileManager.DownloadProgressEvent -= onFileProgressHandler;
					startSession (_selectedSessionId);
				} else {
					UpdateView (new UpdateDownloadStatusVO (fileDownloadedEventArgs.DownloadStatus));
				}
			}
		}

		/// <summary>
		/// Progress events only refresh the download status shown to the user.
		/// </summary>
		private void onFileProgressHandler (object sender, EventArgs e)
		{
			var fileDownloadingEventArgs = e as FileDownloadingEventArgs;
			if (fileDownloadingEventArgs != null) {
				UpdateView (new UpdateDownloadStatusVO (fileDownloadingEventArgs.DownloadStatus));
			}
		}

		/// <summary>
		/// All work runs through the UI dispatcher; when the dispatcher is null, nothing happens.
		/// </summary>
		private void startSession (int sessionId)
		{
			_uIThreadDispatcher?.Invoke (async () => {
				UpdateView (new SessionStartVO ());
				var userId = await _userManager.GetCurrntUserId ();
				var instructionLevelStat = await _statisticsAccessor.GetValueForStatistic (StatisticFactory.SessionInstructionLevel (), userId);

				var isRemoteConfigReady = await _remoteConfiguration.PrepareGetValue ();
				// The remote value is taken as minutes and turned into milliseconds: 5 gives
				// 300000, and the fallback of 3 gives 180000.
				var sessionDuration = (isRemoteConfigReady ? (int)_remoteConfiguration.GetLong (RemoteConfigurationKeys.KEY_MINISESSION_DURATION) :
					3) * 60000;
				// The call is not awaited, so the jump to the session view can happen before
				// initialization finishes. The session id is passed in two argument positions.
				_sessionMananger.InitSessionAsync (_playingTrainingId, sessionId, sessionDuration, instructionLevelStat.IntValue, sessionId, userId);

				_actionViewManager.JumpToView (ViewEnumeration.SessionDetailView, ViewMangerTansition.PushLeft, new Dictionary<string, string> { { ViewExtraDataEnums.DashboardViewExtraData.GradientColor.ToString(), defaultGradientColor.ToString () } });
			});
		}
	}
}
