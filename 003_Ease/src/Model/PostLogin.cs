/*
 * Runs the work that follows a login: it sets up the user data, then in order writes the push
 * token statistic, syncs user statistics, restores purchases, applies the debug log version gate,
 * refreshes training config and files, seeds default session statistics, pulls progress and sets
 * tracking user properties. Every step is awaited in sequence inside one try, so an exception at
 * any point logs a Debug message and makes the action return false, skipping everything after it.
 * The inherited userId is set early and passed to the statistics and tracking calls. The nested
 * Config type only carries the debug email version parsed from remote configuration.
 */
using System;
using System.Diagnostics;
using Ease.Model.Statistics;
using Ease.OnBoarding;
using Ease.Progress.Model;
using Ease.Training;
using Newtonsoft.Json;
using SynaptikonFramework.Database.Statistics;
using SynaptikonFramework.Interfaces.Auth;
using SynaptikonFramework.Interfaces.DebugLog;
using SynaptikonFramework.Interfaces.Inventory;
using SynaptikonFramework.Interfaces.Purchase;
using SynaptikonFramework.Interfaces.RemoteConfig;
using SynaptikonFramework.Interfaces.User;
using SynaptikonFramework.Schedulemanager.Interfaces;
using SynaptikonFramework.Tracking;
using SynaptikonFramework.Xamarin.Interfaces.Configuration;
using SynaptikonFramework.Xamarin.MVC;
using System.Threading.Tasks;
using Ease.Model.FileManager;

namespace Ease.Model
{
    /// <summary>
    /// Extends BasePostLogin, which receives the logger, task scheduler, app configuration,
    /// product, login, user and tracking managers; the additional services are kept in the private
    /// fields below.
    /// </summary>
    public class PostLogin : BasePostLogin
    {
        private readonly ITrainingManager _trainingManager;
        private readonly StatisticSyncManager _statisticSyncManager;
        private readonly IFileManager _fileManager;
        private readonly EaseAppConfigDatabaseAccessor _configAccessor;
        private readonly ISessionProgressManager _sessionProgressManager;
        private readonly IInventoryManager _inventoryManager;
        private readonly IOnBoardingManager _onBoardingManager;
        private readonly IRemoteConfiguration _remoteConfig;
        private readonly IStatisticsAccessor _statsAccessor;
        /// <summary>
        /// Passes seven of the sixteen parameters to the base constructor and stores the other nine
        /// in the fields above.
        /// </summary>
        public PostLogin(ILogger logger, EaseAppConfigDatabaseAccessor configAccessor, IScheduledTasksManager scheduledTasksManager,
            StatisticSyncManager statisticSyncManager, ISessionProgressManager sessionProgressManager,
            IProductManager productManager, IFileManager fileManager, ITrainingManager trainingManager,
            IUserManager userManager, ILoginManager loginManager, ITrackingManagerWithFacebook trackingManager,
            IInventoryManager inventoryManager, IXamarinAppConfiguration appConfiguration,
            IOnBoardingManager onBoardingManager, IRemoteConfiguration remoteConfig, IStatisticsAccessor statsAccessor)
            : base(logger, scheduledTasksManager, appConfiguration, productManager, loginManager, userManager, trackingManager)
        {
            _inventoryManager = inventoryManager;
            _sessionProgressManager = sessionProgressManager;
            _configAccessor = configAccessor;
            _fileManager = fileManager;
            _statisticSyncManager = statisticSyncManager;
            _onBoardingManager = onBoardingManager;
            _remoteConfig = remoteConfig;
            _trainingManager = trainingManager;
            _statsAccessor = statsAccessor;
        }

        /// <summary>
        /// Returns true only when every step completes; returns false when SetInitialUserData
        /// reports failure or when any later call throws.
        /// </summary>
        public override async Task<bool> PostLoginAction(bool offline, bool manualLogin = false)
        {
            try
            {
                Stopwatch sw = Stopwatch.StartNew();
                // For a manual online login, offline false and manualLogin true, this is false; an
                // automatic login, manualLogin false, gives true even when online.
                bool runInBackground = offline || !manualLogin; // for offline logins we have to do the post login processing in the background because we don't have an internet connection

                // Returning here skips every later step, all of which need the user set up first.
                if (!(await SetInitialUserData(offline, runInBackground)))
                {
                    return false;
                }

                // Must follow SetInitialUserData; each statistics and tracking call below receives
                // this id.
                userId = await _userManager.GetCurrntUserId();

                //Push notification token needs to be set after "SetInitialUserData" because the statisticsAccessor is initialized here, and needed below
                await _statsAccessor.ModifyStatistic(StatisticFactory.PushNotificationToken(),
                    new StatisticValueVO(_appConfiguration.PushNotificationToken), userId);

                // sync user stats because default session length has to be there as a default / first sync
                await _statisticSyncManager.SyncUserStats(userId, true);

                // Awaited before the premium status checks further down.
                await RestorePurchases(manualLogin);

                // May switch _logger.SendToNNServer off for older app versions; it runs before the
                // debug-user check below.
                await checkDebugEmailMinVersion();

                //OnBoarding
                var onBoardingInProgress = await _onBoardingManager.IsOnBoardingInProgress();

                // Awaited, so the training config is refreshed before the file manager is reset.
                await _trainingManager.UpdateConfig();

                // Reset runs on every login; the new-user download is started only while
                // onboarding is in progress, and is called without await.
                _fileManager.Reset();
                if (onBoardingInProgress)
                {
                    _fileManager.CheckAndDownloadFilesForNewUser();
                }

                //Remaining background processe
                var sessionLengthStatValue = new StatisticValueVO((await _configAccessor.GetSessionDefaultLength()).ToString());
                // Both defaults come from the local config accessor; the session length is turned
                // into text with ToString, while the instruction level is passed as it is.
                var instructionLevel = (await _configAccessor.GetSessionDefaultInstructionLevel());
                var instruction = new StatisticValueVO(instructionLevel);


                var sessionLengthStat = StatisticFactory.SessionLength();
                var instructionStat = StatisticFactory.SessionInstructionLevel();

                // Seeds session length and instruction level in one dictionary, so both statistics
                // go through SetupInitalData together.
                await _statisticSyncManager.SetupInitalData(new System.Collections.Generic.Dictionary<Statistic, StatisticValueVO>
                    { { sessionLengthStat, sessionLengthStatValue }, { instructionStat, instruction } });


                await _sessionProgressManager.GetUserProgressFromTheServer();


                var isDebug = await _userManager.IsCurrentUserDebugUser();
                var isPremium = await _inventoryManager.IsUserHavingStatus(InventoryEnums.UserStatus.Premium);
                var isNNUser = await _userManager.IsCurrentUserNNTestUser();

                // The property value is always the text True here, because the branch runs only
                // when a flag is set and bool.ToString gives True.
                if (isNNUser || isDebug) //add some tracking values which will help us to identify debug users in our data
                {
                    _trackingManager.SetUserProperty("debug", (isNNUser|isDebug).ToString());
                }
                // Runs after checkDebugEmailMinVersion, so for debug users this turns log sending
                // on whatever the version gate decided.
                if (isDebug)
                {
                    _logger.SendToNNServer = true;
                }
                int firstFreeId;
                if (!isPremium)
                {
                    firstFreeId = await _trainingManager.GetFirstFreeTrainingId(); //because this may trigger a training sync, we have to check for premium training
                }


                //Check is direct IAP/Premium Purchase
                var purchasedStatValue = await _statsAccessor.GetValueForStatistic(StatisticFactory.Has7DayTrial(), userId);
                // A user without this statistic gets no free_trial_purchased property; otherwise
                // its text value is used.
                if (purchasedStatValue.Exists)
                {
                    _trackingManager.SetUserProperty("free_trial_purchased", purchasedStatValue.TextValue);
                }

                // A null or empty referrer skips the call.
                var installReferrer = await _configAccessor.GetInstallReferrer();
                if (!string.IsNullOrEmpty(installReferrer))
                {
                    _trackingManager.SetAdjustUserPropertiesToFirebase(installReferrer);
                }

                //Additional User Tracking Properties
                await UpdateTrackingUserProperties(userId);

                sw.Stop();
                return true;
            }
            catch (Exception ex)
            {
                // Only the exception message is logged, at Debug level, and false is returned, so
                // a caller cannot tell which step failed.
                _logger.LogMessage(LogLevel.Debug, "after Login processing FAILED: " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Sets role to premium or freemium from the inventory status and app_language from the app
        /// configuration, then adds free_trial_purchased and the referrer properties when they are
        /// present.
        /// </summary>
        private  async Task UpdateTrackingUserProperties(int userId)
        {
            var isPremium = await _inventoryManager.IsUserHavingStatus(InventoryEnums.UserStatus.Premium);             
            _trackingManager.SetUserProperty("role", isPremium ? "premium" : "freemium");
              
            _trackingManager.SetUserProperty("app_language", _appConfiguration.Language);
            var purchasedStatValue = await _statsAccessor.GetValueForStatistic(StatisticFactory.Has7DayTrial(), userId);
            if (purchasedStatValue.Exists)
            {
                _trackingManager.SetUserProperty("free_trial_purchased", purchasedStatValue.TextValue);
            }

            var installReferrer = await _configAccessor.GetInstallReferrer();
            if (!string.IsNullOrEmpty(installReferrer))
            {
                _trackingManager.SetAdjustUserPropertiesToFirebase(installReferrer);
            }
        }

        /// <summary>
        /// Decides whether log sending stays on for this app version: it starts from 10020,
        /// replaces that with debug_email_min_version from the remote app config when one is
        /// available, and turns _logger.SendToNNServer off when AppVersion is below the result.
        /// </summary>
        private async Task<int> checkDebugEmailMinVersion()
        {
            var debugEmailMinVersion = 10020;

            // Awaited outside the try, so an exception here reaches the caller's catch instead of
            // the one below.
            var remoteConfigAvailable = await _remoteConfig.PrepareGetValue();
            try
            {
                if (remoteConfigAvailable)
                {
                    var configString = _remoteConfig.GetString(RemoteConfigurationKeys.KEY_APP_CONFIG);

                    if (!string.IsNullOrEmpty(configString))
                    {
                        // A JSON object without debug_email_min_version keeps the Config default
                        // 10020; a parse error is caught below and leaves the starting value in
                        // place.
                        var debugEmailConfig = JsonConvert.DeserializeObject<Config>(configString);
                        debugEmailMinVersion = debugEmailConfig.DebugEmailMinVersion;
                    }
                }
            }
            catch (Exception e)
            {
                _logger.LogMessage(LogLevel.Debug, "read and parse onBoardingConfig FAIL: " + e);
            }

            // With a remote value of 10031 and AppVersion 10030, 10030 < 10031, so sending is
            // switched off; at 10031 or above the flag is left as it was, not switched on.
            if (_appConfiguration.AppVersion < debugEmailMinVersion)
            {
                _logger.SendToNNServer = false;
            }

            return debugEmailMinVersion;
        }
        /// <summary>
        /// Maps only debug_email_min_version; other fields in the app config JSON, such as
        /// on_boarding_session_minutes, are skipped during deserialization.
        /// </summary>
        private class Config
        {
            [JsonProperty(PropertyName = "debug_email_min_version")]
            public int DebugEmailMinVersion;

            /// <summary>
            /// Uses the same 10020 as the starting value in checkDebugEmailMinVersion, so JSON
            /// lacking the field leaves the threshold unchanged.
            /// </summary>
            public Config()
            {
                DebugEmailMinVersion = 10020;
            }
        }
    }
}
