/*
 * Drives the session overview screen. When the view starts, it picks which training to show,
 * builds the map animation name and progress data, and sends them to the view. It also turns view
 * messages into session starts, navigation, tracking and statistics writes. A PrepareSessionVO
 * records the selected and playing ids and asks the file manager to check the session files; the
 * start then fails, waits on download events, or goes straight to startSession. The selected
 * session id works as a busy flag: -1 means idle, and it is reset on a failed check, when the
 * download popup is removed and when a session finishes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Ease.Helper;
using Ease.Interface;
using Ease.Model;
using Ease.Model.FileManager;
using Ease.Model.Statistics;
using Ease.Progress;
using Ease.Progress.Model;
using Ease.Training;
using Newtonsoft.Json;
using SynaptikonFramework.Database;
using SynaptikonFramework.Database.GenericData;
using SynaptikonFramework.Database.Statistics;
using SynaptikonFramework.Interfaces.Configuration;
using SynaptikonFramework.Interfaces.DebugLog;
using SynaptikonFramework.Interfaces.Inventory;
using SynaptikonFramework.Interfaces.Language;
using SynaptikonFramework.Interfaces.Purchase;
using SynaptikonFramework.Interfaces.RemoteConfig;
using SynaptikonFramework.Interfaces.System;
using SynaptikonFramework.Interfaces.User;
using SynaptikonFramework.MVC;
using SynaptikonFramework.Schedulemanager;
using SynaptikonFramework.Schedulemanager.Interfaces;
using SynaptikonFramework.Tracking;
using SynaptikonFramework.Util;
using SynaptikonFramework.Xamarin.Feedback;
using SynaptikonFramework.Xamarin.MVC.Mediator;
using Ease.Mediator.Session.ValueObjects;
using Ease.Mediator.Videos;
using Ease.Mediator.Auth;
using Ease.Model.Rhutine;

namespace Ease.Mediator.Session
{
    /// <summary>
    /// Sits between the session overview view and the session, download, progress and purchase
    /// services. It keeps the ids of the shown and playing training and session across view
    /// messages and download callbacks.
    /// </summary>
    public class SessionOverviewMediator : EaseThreadSafeBaseMediator
    {
        private readonly TrainingDatabaseAccessor _trainingAccessor;
        private readonly SessionProgressDatabaseAccessor _sessionProgressDatabaseAccessor;
        private readonly ISessionProgressManager _sessionProgressManager;
        private readonly IInventoryManager _inventoryManager;
        private readonly ISessionManager _sessionManager;
        private readonly IUserManager _userManager;
        private readonly IStatisticsAccessor _statisticsAccessor;
        private readonly EaseAppConfigDatabaseAccessor _configDatabaseAccessor;
        private readonly IGenericDataAccessor _genericDataDatabaseAccessor;
        private readonly IAppConfiguration _appConfiguration;
        private readonly IRemoteConfiguration _remoteConfiguration;
        private readonly ILanguage _language;
        private readonly IFileManager _fileManager;
        private readonly ITrackingManager _trackingManager;
        private readonly IProductManager _productManager;
        private readonly IRemoteConfiguration _remoteConfig;

        private readonly StatisticSyncManager _statisticSyncManager;

        private readonly IUnzipper _unzipper;

        /// <summary>
        /// Training last shown on the overview. It stays -1 until ViewStarted first finishes, so
        /// the first display never counts as a training change.
        /// </summary>
        private int _currentTrainingId = -1;
        /// <summary>
        /// Training of the session being prepared or played. It is set from PrepareSessionVO and
        /// read by startSession and by the checks that run after a finish.
        /// </summary>
        private int _playingTrainingId = -1;

        /// <summary>
        /// Session picked for start. -1 means no start is in progress; while it holds another
        /// value, ProcessViewData ignores a new PrepareSessionVO.
        /// </summary>
        private int _selectedSessionId = -1;
        /// <summary>
        /// Session last prepared. Unlike _selectedSessionId it is never cleared, so the survey and
        /// video checks after a finish can still find it.
        /// </summary>
        private int _playingSessionId = -1;

        /// <summary>
        /// Filled in ViewStarted from the user manager and used for every statistics and progress
        /// lookup afterwards.
        /// </summary>
        private int _userId;

        /// <summary>
        /// Number of map stages; the stage number computed in ViewStarted never exceeds it.
        /// </summary>
        private int _lottieAmountForTraining = 5;
        /// <summary>
        /// Set when ViewStarted starts a mini session and passed to the first download status
        /// update. Any finished file download clears it.
        /// </summary>
        private bool _forceShowPopup;

        /// <summary>
        /// Limits checkTriggerSurvey to one evaluation per mediator instance, whatever that
        /// evaluation's outcome.
        /// </summary>
        private bool _triggeredSurvey;

        /// <summary>
        /// Static, so every instance shares it. While it is true, each ViewStarted removes MP3
        /// files in the background. The first ViewStarted outside a mini session clears it, so
        /// later instances skip the first-load checkout jump.
        /// </summary>
        public static bool FirstLoad = true;

        /// <summary>
        /// Narrows the base app state to EaseAppState; the cast throws if the injected state is of
        /// another type.
        /// </summary>
        private new EaseAppState _appState => (EaseAppState)base._appState;

        /// <summary>
        /// Colour value sent with the overview data and with the jump to the session detail view;
        /// ViewStarted sets it.
        /// </summary>
        private int _gradientColor;

        /// <summary>
        /// Only stores the injected services. remoteConfiguration is used for the mini session
        /// length, and remoteConfig for the map background offset.
        /// </summary>
        public SessionOverviewMediator(ISessionManager sessionManager,
            IStatisticsAccessor statisticsAccessor,
            TrainingDatabaseAccessor trainingDatabaseAccessor,
            EaseAppConfigDatabaseAccessor configDatabaseAccessor,
            SessionProgressDatabaseAccessor sessionProgressDatabaseAccessor,
            ISessionProgressManager sessionProgressManager,
            IInventoryManager inventoryManager,
            IUserManager userManager,
            IProductManager productManager,
            StatisticSyncManager statisticSyncManager,
            IMVCView view,
            IEaseViewManager viewManager,
            ILogger logger,
            IScheduledTasksManager scheduledTasksManager,
            IBaseAppState appState,
            IUserFeedbackHelper userFeedbackHelperFactory,
            IAppConfiguration appConfiguration,
            IRemoteConfiguration remoteConfiguration,
            ILanguage language,
            IFileManager fileManager,
            ITrackingManager trackingManager,
            IUIThreadDispatcher threadDispatcher,
            IRemoteConfiguration remoteConfig,
            IUnzipper unzipper,
            IGenericDataAccessor genericDataDatabaseAccessor) : base(view, viewManager, logger, scheduledTasksManager, appState, threadDispatcher, userFeedbackHelperFactory)
        {
            _trainingAccessor = trainingDatabaseAccessor;
            _sessionProgressManager = sessionProgressManager;
            _inventoryManager = inventoryManager;
            _sessionManager = sessionManager;
            _sessionProgressDatabaseAccessor = sessionProgressDatabaseAccessor;
            _userManager = userManager;
            _statisticsAccessor = statisticsAccessor;
            _configDatabaseAccessor = configDatabaseAccessor;
            _appConfiguration = appConfiguration;
            _remoteConfiguration = remoteConfiguration;
            _language = language;
            _fileManager = fileManager;
            _trackingManager = trackingManager;
            _productManager = productManager;
            _statisticSyncManager = statisticSyncManager;
            _remoteConfig = remoteConfig;

            _unzipper = unzipper;

            _genericDataDatabaseAccessor = genericDataDatabaseAccessor;
        }

        /// <summary>
        /// Dispatches on the type of the view message. A PrepareSessionVO returns early. Every
        /// other message, including unknown types that go to the base mediator first, falls through
        /// to the rating check at the end.
        /// </summary>
        protected override async Task ProcessViewData(IViewValueObject data)
        {
            var prepareSession = data as PrepareSessionVO;

            if (prepareSession != null)
            {
                // A start is already in progress or waiting for downloads, so a second request is
                // dropped.
                if (_selectedSessionId != -1)
                {
                    return;
                }

                // Both ids are stored before the download check because the download callbacks and
                // startSession read them from fields, not from the message.
                _playingSessionId = _selectedSessionId = prepareSession.SessionId;
                _playingTrainingId = prepareSession.TrainingId;

                var status = await _fileManager.CheckAndDownloadFilesForSession(_playingTrainingId, _selectedSessionId);

                // With no connection or a failed check, the selection is freed so the user can try
                // again, and the view is told the start failed.
                if (!status.HasInternet || status.State == DownloadState.Error)
                {
                    _selectedSessionId = -1;
                    UpdateView(new SessionStartFailedVO(true));
                    return;
                }

                // Files are still loading. The handlers are subscribed and the download popup is
                // shown, and the session later starts from onFileDownloaded. The handlers are
                // removed on completion, on an error for this session, or when the popup is
                // closed.
                if (status.State == DownloadState.Downloading)
                {
                    _fileManager.DownloadSingleFileCompleted += onFileDownloaded;
                    _fileManager.DownloadProgressEvent += onFileProgressHandler;
                    UpdateView(new UpdateDownloadStatusVO(status, _forceShowPopup));
                    return;
                }

                // Files are already present, so the session starts at once.
                await startSession(_selectedSessionId);

                return;
            }

            var startSessionVO = data as SessionStartVO;

            if (startSessionVO != null)
            {
                // Clears the remembered session id so the next ViewStarted reports no changed
                // session.
                _appState.CurrentSessionId = -1;
                // Only a playing or throttling session leads to the detail view. Any other state
                // stops the session and tells the view.
                if (_sessionManager.SessionState == SessionState.Playing || _sessionManager.SessionState == SessionState.Throttling)
                {
                    _actionViewManager.JumpToView(ViewEnumeration.SessionDetailView, ViewMangerTansition.MoveLeft, new Dictionary<string, string> { { ViewExtraDataEnums.DashboardViewExtraData.GradientColor.ToString(), _gradientColor.ToString() } });
                }
                else
                {
                    _sessionManager.Stop(true);
                    UpdateView(new SessionStoppedToSoonVO());
                }
            }
            else if (data is DownloadPopupRemovedVO)
            {
                // Closing the download popup cancels the wait. The handlers are detached so a
                // later completion cannot start the session, and the selection is freed.
                _fileManager.DownloadSingleFileCompleted -= onFileDownloaded;
                _fileManager.DownloadProgressEvent -= onFileProgressHandler;
                _selectedSessionId = -1;
            }
            else if (data is ShowSessionOverviewVO)
            {
                // Navigation to the training detail is ignored while a session is running.
                if (_sessionManager.SessionState != SessionState.Playing &&
                    _sessionManager.SessionState != SessionState.Throttling)
                {
                    // The event name is "v_" followed by the lower-cased view name, with the
                    // training id as its value.
                    _trackingManager?.TrackEventWithIntValue($"v_{ViewEnumeration.TrainingDetailView.ToString().ToLower()}",
                        new Dictionary<string, int> { { "trainingId", _currentTrainingId } });

                    _actionViewManager.JumpToView(ViewEnumeration.TrainingDetailView, ViewMangerTansition.MoveUpDetails,
                        new Dictionary<string, string>
                        {
                            { ViewExtraDataEnums.DashboardViewExtraData.LoadTraining.ToString(), _currentTrainingId.ToString() },
                            { ViewExtraDataEnums.DashboardViewExtraData.TrainingType.ToString(), 0.ToString() },
                            { ViewExtraDataEnums.DashboardViewExtraData.ExtraInfo_TrainingPicture.ToString(), $"training_picture_{_currentTrainingId}" },
                            { ViewExtraDataEnums.DashboardViewExtraData.ExtraInfo_TrainingTitle.ToString(), _language.GetString($"{AppLanguageConstants.TrainingName}{_currentTrainingId}") }
                        });
                }
            }
            else if (data is SessionFinishedVO)
            {
                // A post-session video takes precedence: when one is shown, the survey and rating
                // triggers are not checked for this finish.
                var hasVideo = await shouldPlayVideoAfterSession();

                if (!hasVideo)
                {
                    // The survey check runs before the rating check, and each is awaited in turn.
                    await checkTriggerSurvey();
                    await checkRatingPopup();
                }

                // Frees the selection so that a new session can be prepared.
                _selectedSessionId = -1;
            }
            else if (data is InfoBannerSelectedVO)
            {
                // The checkout jump from the banner is ignored while a session runs.
                if (_sessionManager.SessionState != SessionState.Playing &&
                    _sessionManager.SessionState != SessionState.Throttling)
                {
                    _actionViewManager.JumpToView(ViewEnumeration.Checkout, ViewMangerTansition.MoveUp);
                }
            }
            else if (data is BalloonColourChangedVO changedVo)
            {
                // Tracks the new colour, stores it as a user statistic and then requests a user
                // statistics sync. ViewStarted reads this statistic back as currentBalloonColour.
                _trackingManager?.TrackEventWithValue("p_personalisation", new Dictionary<string, object> { { "balloonColour", changedVo.BalloonColour } });
                await _statisticsAccessor.ModifyStatistic(StatisticFactory.BalloonColour(), new StatisticValueVO(changedVo.BalloonColour), _userId);

                _statisticSyncManager.SyncUserStats(_userId, true);
            }
            else
            {
                await base.ProcessViewData(data);
            }

            // This check sits outside the if-else chain, so it runs after whichever branch handled
            // the message.
            var rating = data as RatingInputVO;

            if (rating != null)
            {
                bool isPremium = await _inventoryManager.IsUserHavingStatus(InventoryEnums.UserStatus.Premium);

                var progress = await _sessionProgressDatabaseAccessor.GetTrainingDetailedInfo(_userId, _playingTrainingId, isPremium);

                // After a rating, a non-premium user whose furthest reached position is exactly 2
                // is sent to checkout. Positions 1 or 3 do not trigger it.
                if (progress.MaxReachedPosition == 2 && !isPremium)
                {
                    _actionViewManager.JumpToView(ViewEnumeration.Checkout, ViewMangerTansition.MoveUp);
                }
            }
        }

        /// <summary>
        /// Chooses the training to show, computes its map animation and balloon colour, and sends
        /// one SessionOverviewDataVO to the view. It then either starts a pending mini session or
        /// unzips the current session's file.
        /// </summary>
        protected override async Task ViewStarted(Dictionary<String, String> viewExtraData)
        {
            if (FirstLoad)
            {
                _trackingManager.SetUserProperty("isCrossProductUser", "false");
                // The MP3 cleanup runs on a thread-pool task that is not awaited, so the setup
                // below continues at once.
                Task.Run(() =>
                {
                    this._unzipper.RemoveAllMP3("");
                });
            }

            // On the first load outside a mini session, a free user who is not in onboarding is
            // sent to checkout and the overview is not built. The flag is cleared before the
            // status query, so this happens at most once per process.
            if (FirstLoad && !_appState.ShowMiniSession)
            {
                FirstLoad = false;
                bool isFreeUser = await _inventoryManager.IsUserHavingStatus(InventoryEnums.UserStatus.Free);

                if (isFreeUser)
                {
                    if (!_appState.IsInOnboarding)
                    {
                        _actionViewManager.JumpToView(ViewEnumeration.Checkout, ViewMangerTansition.MoveUp);
                        return;
                    }
                }
            }

            // Clears any stale selection so that a PrepareSessionVO is accepted again after
            // returning to this view.
            _selectedSessionId = -1;

            // Starts the banner lookup without awaiting it, so the banner can reach the view after
            // the overview data.
            getPromotion();

            int chosenTrainingId = _appState.CurrentTrainingId;

            _userId = await _userManager.GetCurrntUserId();

            bool isPremium = await _inventoryManager.IsUserHavingStatus(InventoryEnums.UserStatus.Premium);

            int freeTrainingId = await _trainingAccessor.GetFirstFreeTrainingId();

            // Fallback when no training is stored (0) or the stored one is unavailable. Premium
            // users get the training from session progress if it is available, and everyone else
            // gets the first free training. The choice is written back to the app state.
            if (chosenTrainingId == 0 ||
                !await _trainingAccessor.TrainingIsAvailable(chosenTrainingId))
            {
                if (isPremium)
                {
                    chosenTrainingId = await _sessionProgressManager.GetCurrentTrainingId();

                    if (!(await _trainingAccessor.TrainingIsAvailable(chosenTrainingId)))
                    {
                        chosenTrainingId = freeTrainingId;
                    }
                }
                else
                {
                    chosenTrainingId = freeTrainingId;
                }

                _appState.CurrentTrainingId = chosenTrainingId;
            }

            // Mini session trainings are never shown on the overview; the first free training
            // takes their place.
            if (SessionProgressDatabaseAccessor.MiniSessionTrainings.Contains(chosenTrainingId))
            {
                chosenTrainingId = freeTrainingId;
                _appState.CurrentTrainingId = chosenTrainingId;
            }

            _trackingManager.SetUserProperty("current_training", chosenTrainingId.ToString());

            var progress = await _sessionProgressDatabaseAccessor.GetTrainingDetailedInfo(_userId, chosenTrainingId, isPremium);

            int animationStartValue = 0;
            // Only the first free training adds the remote start offset to its map stage. A
            // network or parse error is logged and leaves the offset at 0.
            if (chosenTrainingId == freeTrainingId)
            {
                try
                {
                    bool remoteConfigReady = await _remoteConfig.PrepareGetValue();
                    if (remoteConfigReady)
                    {
                        string overviewPositionJson = _remoteConfig.GetString(RemoteConfigurationKeys.KEY_SESSIONOVERVIEW_BACKGROUNDANIMATION);
                        if (!string.IsNullOrEmpty(overviewPositionJson))
                        {
                            // The JSON is read into a start_position field. If that field is
                            // absent, the constructor's 0 remains.
                            animationStartValue = JsonConvert.DeserializeObject<BackgroundAnimationPosition>(overviewPositionJson).StartPosition;
                        }
                    }
                }
                catch (Exception e)
                {
                    _logger.LogMessage(LogLevel.Error, "read and parse sessionoverview_backgroundanimation FAIL: " + e);
                }
            }
            // Map stage is the share of reached sessions scaled to _lottieAmountForTraining,
            // rounded up and capped at that amount. With 10 sessions, MaxReachedPosition 3 and
            // amount 5: ceil(3/10*5) = ceil(1.5) = 2, plus animationStartValue, so the map file
            // ends in "_s2". An empty Sessions list makes the division NaN or infinity before the
            // cap.
            double outOf5 = Math.Min(animationStartValue + Math.Ceiling((float) progress.MaxReachedPosition/progress.Sessions.Count*_lottieAmountForTraining), _lottieAmountForTraining);

            // Example: training 7 at stage 2 gives "training_7/Map07_s2.json". Ids of 10 and above
            // get no zero padding.
            string lottieAnimationName = "training_" + chosenTrainingId + "/Map" + (chosenTrainingId < 10 ? "0" : "") + chosenTrainingId + "_s" + outOf5 + ".json";
            bool lottieAnimationChanged = true;

            _gradientColor = 12311250;

            bool inOnboarding = _appState.IsInOnboarding;
            // The first overview after onboarding ends it: two tracking events are sent and the
            // flag is cleared. inOnboarding keeps the old value for the view data.
            if (inOnboarding)
            {
                _trackingManager.TrackEvent("o_personalisation_finished");
                _trackingManager.TrackAdjustEvent(AdjustTrackingEventTypes.END_ONBOARDING);
                _appState.IsInOnboarding = false;
            }

            // 0 is used when the user has never picked a colour.
            int currentBalloonColour = 0;
            var balloonColourStat = await _statisticsAccessor.GetValueForStatistic(StatisticFactory.BalloonColour(), _userId);
            if (balloonColourStat.Exists)
            {
                currentBalloonColour = balloonColourStat.IntValue;
            }

            // A training change is reported only when this instance has already shown a different
            // training.
            bool changedTraining = _currentTrainingId != -1 && chosenTrainingId != _currentTrainingId;
            bool changedSession = false;

            // A session change is checked only within the same training and when a session id is
            // remembered. The session at the current progress position is compared with that id.
            if (!changedTraining && _appState.CurrentSessionId != -1)
            {
                changedSession = progress.Sessions[progress.CurrentPosition].SessionId != _appState.CurrentSessionId;
            }

            var overview = new SessionOverviewDataVO(lottieAnimationName, progress, _language.GetString($"{AppLanguageConstants.TrainingName}{chosenTrainingId}"), changedTraining, lottieAnimationChanged, _gradientColor, inOnboarding, currentBalloonColour, changedSession, _appState.CurrentSessionId);

            // Stored only after the view data is built, because the change check above needs the
            // previous value.
            _currentTrainingId = chosenTrainingId;

            UpdateView(overview);

            // A pending mini session is handed to SetData as a PrepareSessionVO for the first
            // session of the mini session training. _forceShowPopup is set first so the download
            // popup receives it.
            if (_appState.ShowMiniSession)
            {
                _appState.ShowMiniSession = false;
                var miniSessionTraining = await _sessionProgressDatabaseAccessor.GetTrainingDetailedInfo(_userId, RhutineManager.MiniSessionTrainingId, isPremium);

                _forceShowPopup = true;
                SetData(new PrepareSessionVO(miniSessionTraining.Sessions.First().Value, true));
            }
            else
            {
                // The looked-up session is the remembered one when it differs from the current
                // position, and otherwise the session at the current position. Its file is
                // unzipped so it is ready to play.
                var playingSessionVO = await _trainingAccessor.GetSession(chosenTrainingId, overview.ChangedSession ? overview.NewSessionId : progress.Sessions[progress.CurrentPosition].SessionId, _userId);
                _unzipper.CleanUpAndUnzipFile(playingSessionVO.URL);
            }
        }

        /// <summary>
        /// Handles each finished download while a start waits. Completion of the selected session
        /// starts it; any other event updates the popup. An error for the selected session also
        /// detaches both handlers, and _selectedSessionId stays set until the popup is removed.
        /// </summary>
        private async void onFileDownloaded(object sender, EventArgs e)
        {
            // Any download event ends the forced popup state.
            _forceShowPopup = false;

            var fileDownloadedEventArgs = e as FileDownloadedEventArgs;

            if (fileDownloadedEventArgs != null)
            {
                if (fileDownloadedEventArgs.DownloadStatus.SessionId == _selectedSessionId && fileDownloadedEventArgs.DownloadStatus.State == DownloadState.Completed)
                {
                    await startSession(_selectedSessionId);
                }
                else
                {
                    UpdateView(new UpdateDownloadStatusVO(fileDownloadedEventArgs.DownloadStatus));

                    if (fileDownloadedEventArgs.DownloadStatus.SessionId == _selectedSessionId && fileDownloadedEventArgs.DownloadStatus.State == DownloadState.Error && _fileManager != null)
                    {
                        _fileManager.DownloadSingleFileCompleted -= onFileDownloaded;
                        _fileManager.DownloadProgressEvent -= onFileProgressHandler;
                    }
                }
            }
        }

        /// <summary>
        /// Forwards progress events to the view as download status updates. Other event argument
        /// types are ignored.
        /// </summary>
        private void onFileProgressHandler(object sender, EventArgs e)
        {
            var progress = e as FileDownloadingEventArgs;

            if (progress != null)
            {
                UpdateView(new UpdateDownloadStatusVO(progress.DownloadStatus));
            }
        }

        /// <summary>
        /// Detaches the download handlers first, so a later download event cannot start the session
        /// again. It then gathers instruction level, length and position, passes them to the
        /// session manager and tells the view that the session started.
        /// </summary>
        private async Task startSession(int sessionId)
        {
            if (_fileManager != null)
            {
                _fileManager.DownloadSingleFileCompleted -= onFileDownloaded;
                _fileManager.DownloadProgressEvent -= onFileProgressHandler;
            }

            var isMiniSession = _playingTrainingId == RhutineManager.MiniSessionTrainingId;

            _appConfiguration.CheckVolume();

            var instructionLevelStat = await _statisticsAccessor.GetValueForStatistic(StatisticFactory.SessionInstructionLevel(), _userId);

            int sessionLength;
            // A mini session takes its length in minutes from remote config, with 3 when the
            // config is not ready. Other sessions map the stored length statistic to minutes
            // through the config database. A failed parse leaves the enum's default value.
            if (isMiniSession)
            {
                bool remoteConfigReady = await _remoteConfiguration.PrepareGetValue();
                sessionLength = remoteConfigReady ? (int) _remoteConfiguration.GetLong(RemoteConfigurationKeys.KEY_MINISESSION_DURATION) : 3;
            }
            else
            {
                var sessionLengthStat = await _statisticsAccessor.GetValueForStatistic(StatisticFactory.SessionLength(), _userId);

                EaseAppConfigDatabaseAccessor.SessionLength length;

                Enum.TryParse(sessionLengthStat.TextValue, out length);

                sessionLength = await _configDatabaseAccessor.GetSessionLength(length);
            }

            int position = await _trainingAccessor.GetPositionSession(_playingTrainingId, sessionId);

            // Minutes are converted to milliseconds: a 3-minute session gives 3 * 60 * 1000 =
            // 180000.
            _sessionManager.InitSessionAsync(_playingTrainingId, sessionId, sessionLength * 60 * 1000, instructionLevelStat.IntValue, position, _userId);

            UpdateView(new SessionStartVO());
        }

        /// <summary>
        /// Does nothing during onboarding. Premium users get a hidden banner; for everyone else a
        /// product query runs, and its callbacks decide the banner.
        /// </summary>
        private async Task getPromotion()
        {
            if (!_appState.IsInOnboarding)
            {
                bool isPremium = await _inventoryManager.IsUserHavingStatus(InventoryEnums.UserStatus.Premium);
                if (!isPremium)
                {
                    _productManager.GetProductsInfo(LoadProductDetailsSuccess, LoadProductDetailsFail, "");
                }
                else
                {
                    UpdateView(new InfoBannerDataVO(InfoBannerDataVO.InfoBannerVisibility.Hidden));
                }
            }
        }

        /// <summary>
        /// Picks the banner text from the product list. A free trial wins over a discount, and only
        /// the first product with a trial and the first with a positive discount count. Any
        /// exception is logged and leaves the banner as it was.
        /// </summary>
        private void LoadProductDetailsSuccess(IProduct[] serverProducts)
        {
            try
            {
                int discountAmount = 0;
                bool trialAvailable = serverProducts.Any(x => x.HasFreeTrialPeriod);
                int freeTrialAmount = 0;

                // Default interval type, kept until a product with a trial supplies one.
                IntervalTypes intervalType = (IntervalTypes) 0;
                if (trialAvailable)
                {
                    var subscriptionInfo = serverProducts.First(x => x.HasFreeTrialPeriod).SubscriptionInformation;
                    freeTrialAmount = subscriptionInfo.TrialDuration;
                    intervalType = subscriptionInfo.TrialPeriodType;
                }
                foreach(IProduct product in serverProducts)
                {
                    if(product.Discount > 0)
                    {
                        discountAmount = product.Discount;
                        break;
                    }
                }

                if(trialAvailable)
                {
                    // The enum member value completes the language key, with the trial length
                    // passed as "value". The resulting text fills "time" in the banner message.
                    string intervalTypeText = intervalType.GetEnumMemberValue();
                    string timeUnitStr = _language.GetString("trial_period_type_" + intervalTypeText, new Dictionary<string, string> { { "value", freeTrialAmount.ToString() } });

                    string message = _language.GetString(AppLanguageConstants.Dashboard7dayTrialPromotionBanner, new Dictionary<string, string>
                    {
                        {"time", timeUnitStr }
                    });
                    
                    UpdateView(new InfoBannerDataVO(InfoBannerDataVO.InfoBannerType.Announcements, message));
                }
                else if(discountAmount > 0)
                {
                    string message = _language.GetString(AppLanguageConstants.DashboardPomotionBanner, new Dictionary<string, string>{
                        {"amount", discountAmount.ToString()}
                    });

                    UpdateView(new InfoBannerDataVO(InfoBannerDataVO.InfoBannerType.Announcements, message));
                }
                else
                {
                    UpdateView(new InfoBannerDataVO(InfoBannerDataVO.InfoBannerVisibility.Hidden));
                }
            }
            catch (Exception e)
            {
                _logger.LogMessage(LogLevel.Error, "GetPromotion failed: " + e.Message);
            }
        }

        /// <summary>
        /// Only logs the error; the banner is left unchanged.
        /// </summary>
        private void LoadProductDetailsFail(ProductError errorCode)
        {
            _logger.LogMessage(LogLevel.Warning, "LoadProductDetailsFail: " + errorCode.ToString());
        }

        /// <summary>
        /// Sets the "showRating" trigger once the user's furthest position in the played training
        /// is greater than 1.
        /// </summary>
        private async Task checkRatingPopup()
        {
            bool isPremium = await _inventoryManager.IsUserHavingStatus(InventoryEnums.UserStatus.Premium);

            var progress = await _sessionProgressDatabaseAccessor.GetTrainingDetailedInfo(_userId, _playingTrainingId, isPremium);

            if (progress.MaxReachedPosition > 1)
            {
                _scheduledTasksManager.SetTrigger(new GenericScheduleTaskTrigger("showRating"));
            }
        }

        /// <summary>
        /// Runs at most once per instance because the flag is set before the first await. Only a
        /// cancelled played session sets a trigger: a quit position under 30 sets
        /// "showSurveyAfterSession", and 30 or more sets "showShortSurveyAfterSession". If the
        /// played session is missing from progress, indexing the empty array throws.
        /// </summary>
        private async Task<bool> checkTriggerSurvey()
        {
            if (!_triggeredSurvey)
            {
                _triggeredSurvey = true;
                bool isPremium = await _inventoryManager.IsUserHavingStatus(InventoryEnums.UserStatus.Premium);

                var progress = await _sessionProgressDatabaseAccessor.GetTrainingDetailedInfo(_userId, _playingTrainingId, isPremium);
                var session = progress.Sessions.Where(x => x.Value.SessionId == _playingSessionId).Select(x => x.Value).ToArray()[0];

                if (session.Cancelled)
                {
                    // Session is cancelled
                    if (session.QuitPosition < 30)
                    {
                        _scheduledTasksManager.SetTrigger(new GenericScheduleTaskTrigger("showSurveyAfterSession"));
                    }
                    else
                    {
                        _scheduledTasksManager.SetTrigger(new GenericScheduleTaskTrigger("showShortSurveyAfterSession"));
                    }

                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Only sessions 3 and 5 of training 1 have a video. A per-user key such as
        /// "mustshowvideoaftersession_3" records whether it was shown; a missing row or "NO_VALUE"
        /// means not yet. The value is then saved as "true" before jumping to the player. Returns
        /// true only when that jump happens.
        /// </summary>
        private async Task<bool> shouldPlayVideoAfterSession()
        {
            //Check if we need to play the after session video
            if (_playingTrainingId == 1)
            {
                string keyBase = "mustshowvideoaftersession_";
                if (_playingSessionId == 3 || _playingSessionId == 5)
                {
                    GenericDataTable playedValue = await _genericDataDatabaseAccessor.GetValueForKey(keyBase + _playingSessionId.ToString(), _userId);

                    if (playedValue == null)
                    {
                        playedValue = new GenericDataTable(_userId, keyBase + _playingSessionId.ToString(), "NO_VALUE");
                    }

                    if (playedValue.Value == "NO_VALUE")
                    {
                        playedValue.Value = "true";
                        await _genericDataDatabaseAccessor.SetValue(playedValue);

                        // Session 3 plays entry 1 and session 5 plays entry 2 of the video file
                        // list.
                        _viewManager.JumpToView(ViewEnumeration.VideoPlayer, ViewMangerTansition.MoveLeft,
                            new Dictionary<string, string>
                                {
                                    {ViewExtraDataEnums.VideoPlayerViewExtraData.videoFile.ToString(), VideosViewMediator.VideoFiles[_playingSessionId == 3 ? 1 : 2]}
                                });

                        return true;
                    }
                }
            }


            return false;
        }

        /// <summary>
        /// Target type for the remote JSON holding the map background offset; only start_position
        /// is read.
        /// </summary>
        private class BackgroundAnimationPosition
        {
            [JsonProperty(PropertyName = "start_position")] public int StartPosition;

            public BackgroundAnimationPosition()
            {
                StartPosition = 0;
            }
        }
    }
}
