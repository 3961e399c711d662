/*
 * Keeps the onboarding configuration in a local SQLite database, together with the user's
 * onboarding progress. As overrides of the BaseDatabaseAccessor hooks, it checks that all seven
 * tables exist, drops and creates them, and fills them from a config that LoadConfig reads out of
 * an embedded JSON resource. UpdateConfig gets a newer config from remote configuration, waiting
 * on a callback through _tcs. In a single transaction it then clears every table, including
 * ob_progress, and inserts the new config. The other public methods read or change ob_progress,
 * which tracks the user's progress, and join it with ob_tasks to find milestone steps.
 */
using System;
using System.IO;
using System.Reflection;
using System.Threading.Tasks;
using Ease.Bot.Model.Configs;
using Ease.OnBoarding.Model;
using Newtonsoft.Json;
using SQLite;
using SynaptikonFramework.Database;
using SynaptikonFramework.Database.GenericData;
using SynaptikonFramework.Interfaces.Database;
using SynaptikonFramework.Interfaces.DebugLog;
using SynaptikonFramework.Interfaces.RemoteConfig;
using SynaptikonFramework.Schedulemanager.Interfaces;
using SynaptikonFramework.Tracking;
using OnBoardingTaskTable = Ease.OnBoarding.Model.Configs.OnBoardingTaskTable;
using OnBoardingProgressTable = Ease.OnBoarding.Model.Configs.OnBoardingProgressTable;
using SynaptikonFramework.Database.Extensions;

namespace Ease.OnBoarding
{
    public class OnBoardingDatabaseAccessor : BaseDatabaseAccessor<OnBoardingConfig>
    {
        private readonly Assembly _parentAssembly;
        private readonly string _configPath;
        private IRemoteConfiguration _remoteConfiguration;
        private readonly IGenericDataAccessor _genericAccessor;
        private readonly ITrackingManager _trackingManager;
        /// <summary>
        /// Connects the callback from remote configuration to the await in UpdateConfig; it is set
        /// only while a fetch is pending and is null otherwise.
        /// </summary>
        private TaskCompletionSource<bool> _tcs;

        public OnBoardingDatabaseAccessor(IDatabase connection,
                                          ILogger logger,
                                          Assembly parentAssembly,
                                          string configPath,
                                          IRemoteConfiguration remoteConfiguration,
                                          IGenericDataAccessor genericAccessor,
                                          ITrackingManager trackingManager) : base(connection, logger)
        {
            _configPath = configPath;
            _parentAssembly = parentAssembly;
            _remoteConfiguration = remoteConfiguration;
            _genericAccessor = genericAccessor;
            _trackingManager = trackingManager;
        }

        public override string ConfigId => "OnBoardingConfiguration";

        protected override async Task<bool> AllTablesExist() 
        {
            // These seven names match the seven types that CreateTansaction and DropTansaction
            // handle, so a table added there must be added here too.
            return await base.TableExists(new []{ "ob_tasks", "bot_talks", "keyboard_inputs", "choise_inputs",
                                                   "videos", "ob_progress", "registers"});
        }

        protected override void DropTansaction(SQLiteConnection tran, int oldVersion, int newVersion)
        {
            tran.DropTable<OnBoardingTaskTable>();
            tran.DropTable<BotTalkConfig>();
            tran.DropTable<KeyboardInputConfig>();
            tran.DropTable<ChoiseInputConfig>();
            tran.DropTable<VideoConfig>();
            tran.DropTable<OnBoardingProgressTable>();
            tran.DropTable<RegisterConfig>();

            _logger.LogMessage(LogLevel.Trace, "DropTansaction OK");
        }

        protected override void CreateTansaction(SQLiteConnection tran, int oldVersion, int newVersion)
        {
            tran.CreateTable<OnBoardingTaskTable>();
            tran.CreateTable<BotTalkConfig>();
            tran.CreateTable<KeyboardInputConfig>();
            tran.CreateTable<ChoiseInputConfig>();
            tran.CreateTable<VideoConfig>();
            tran.CreateTable<OnBoardingProgressTable>();
            tran.CreateTable<RegisterConfig>();

            _logger.LogMessage(LogLevel.Trace, "CreateTansaction OK");
        }
        /// <summary>
        /// Also records config.Variant twice: as a generic-data row keyed "onboardingConfigVariant"
        /// and as a tracking user property of the same name. This means a tracking call runs inside
        /// the database transaction.
        /// </summary>
        protected override void InsertTansaction(SQLiteConnection tran, OnBoardingConfig config, int oldVersion, int newVersion)
        {
            tran.InsertAll(config.Tasks, true);
            tran.InsertAll(config.BotTalks, true);
            tran.InsertAll(config.KeyboardInputs, true);
            tran.InsertAll(config.ChoiseInputs, true);
            tran.InsertAll(config.Videos, true);
            tran.InsertAll(config.Registers, true);
            // InsertOrReplace lets a repeated insert of this row succeed when a row with the same
            // key already exists.
            tran.InsertOrReplace(new GenericDataTable(-1, "onboardingConfigVariant", config.Variant.ToString()));

            _logger.LogMessage(LogLevel.Trace, "InsertTansaction OK");

            // Set user property for config variant
            _trackingManager.SetUserProperty("onboardingConfigVariant", config.Variant.ToString());
        }

        /// <summary>
        /// Returns null when the resource cannot be read or parsed, and logs the error.
        /// </summary>
        protected override async Task<OnBoardingConfig> LoadConfig()
        {
            OnBoardingConfig config = null;
            if (config == null)
            {
                try
                {
                    // GetManifestResourceStream returns null for an unknown resource name.
                    // StreamReader then throws ArgumentNullException, which the catch below turns
                    // into a null result.
                    using (var stream = _parentAssembly.GetManifestResourceStream(_configPath))
                    using (var reader = new StreamReader(stream))
                    {
                        var chars = new char[reader.BaseStream.Length];
                        await reader.ReadAsync(chars, 0, (int)reader.BaseStream.Length);
                        config = JsonConvert.DeserializeObject<OnBoardingJson>(new string(chars)).OnBoardingConfig;
                        _logger.LogMessage(LogLevel.Trace, "read onBoardingConfig OK");
                    }
                }
                catch (Exception error)
                {
                    _logger.LogMessage(LogLevel.Error, "read and parse onBoardingConfig FAIL: " + error);
                }
            }

            return config;
        }

        /// <summary>
        /// Wraps the config because the JSON keeps it under the top-level key "on_boarding_config".
        /// LoadConfig and UpdateConfig both use this shape.
        /// </summary>
        private class OnBoardingJson
        {
            [JsonProperty(PropertyName = "on_boarding_config")]
            public OnBoardingConfig OnBoardingConfig { get; set; }
        }

        /// <summary>
        /// Fills the six config arrays from their tables, one after another. If any read throws,
        /// the method returns a fresh empty config instead of a partly filled one. It does not read
        /// ob_progress.
        /// </summary>
        public async Task<OnBoardingConfig> GetOnBoardingConfig()
        {
            var config = new OnBoardingConfig();

            try
            {
                var tasksQuery = _connection.Table<OnBoardingTaskTable>();
                var tasks = (await tasksQuery.ToListAsync()).ToArray();
                config.Tasks = tasks;

                var botTalkQuery = _connection.Table<BotTalkConfig>();
                var botTalks = (await botTalkQuery.ToListAsync()).ToArray();
                config.BotTalks = botTalks;

                var keyboardInputQuery = _connection.Table<KeyboardInputConfig>();
                var keyboardInputs = (await keyboardInputQuery.ToListAsync()).ToArray();
                config.KeyboardInputs = keyboardInputs;

                var choiseInputQuery = _connection.Table<ChoiseInputConfig>();
                var choiseInputs = (await choiseInputQuery.ToListAsync()).ToArray();
                config.ChoiseInputs = choiseInputs;

                var videoQuery = _connection.Table<VideoConfig>();
                var videos = (await videoQuery.ToListAsync()).ToArray();
                config.Videos = videos;

                var registerQuery = _connection.Table<RegisterConfig>();
                var registers = (await registerQuery.ToListAsync()).ToArray();
                config.Registers = registers;

            }
            catch (Exception exc)
            {
                _logger.LogMessage(LogLevel.Error, "GetOnBoardingConfig failed " + exc.Message);
                config = new OnBoardingConfig();
            }

            return config;
        }

        /// <summary>
        /// Returns the first task whose Id matches, or null if none does.
        /// </summary>
        public async Task<OnBoardingTaskTable> GetOnBoardingTaskById(int taskId)
        {
            var query = _connection.Table<OnBoardingTaskTable>().Where(t => t.Id == taskId);
            var tasks = await query.ToListAsync();
            if (tasks != null && tasks.Count > 0)
            {
                return tasks[0];
            }

            return null;
        }

        /// <summary>
        /// Inserts the row, or replaces the existing row with the same primary key.
        /// </summary>
        public Task UpdateOnBoardingProgress(OnBoardingProgressTable progress)
        {
            return _connection.InsertOrReplaceAsync(progress);
        }

        /// <summary>
        /// Holds one row of the ob_progress/ob_tasks join. It inherits the progress columns and
        /// adds three ob_tasks columns by their column names.
        /// </summary>
        private class ProgressStepJoin : OnBoardingProgressTable
        {
            [SQLite.Column("map_position")]
            public int MapPosition { get; set; }

            [Column("trigger_type")]
            public Schedulemanager.Triggers.AvailableTriggers TriggerType { get; set; }

            [Column("trigger_data")]
            public string TriggerData { get; set; }
        }

        private async Task<ProgressStepJoin> GetOnBoardingLastMilestoneStep()
        {
            // Picks the newest progress row flagged as a milestone and joins it with its task
            // through step_id. For example, milestone rows at timestamps 100 and 250 give the row
            // at 250.
            var query = "SELECT * FROM ob_progress INNER JOIN ob_tasks ON ob_progress.step_id = ob_tasks.id WHERE ob_progress.milestone = 1 ORDER BY ob_progress.timestamp DESC LIMIT 1";
            var lastStep = await _connection.QueryAsync<ProgressStepJoin>(query);

            if (lastStep != null && lastStep.Count > 0)
            {
                return lastStep[0];
            }

            return null;
        }

        /// <summary>
        /// Returns -1 when no milestone progress exists, for example after
        /// RemoveUserOnBoardingProgress.
        /// </summary>
        public async Task<int> GetLastMilestoneMapPosition()
        {
            var lastStep = await GetOnBoardingLastMilestoneStep();
            if (lastStep != null)
            {
                return lastStep.MapPosition;
            }
            return -1;
        }

        internal async Task<IScheduleTaskTrigger> GetLastOnBoardingStepTrigger()
        {
            var lastStep = await GetOnBoardingLastMilestoneStep();
            return null;
        }

        /// <summary>
        /// Deletes every progress row and returns the number of rows removed. The task and config
        /// tables stay as they are.
        /// </summary>
        public Task<int> RemoveUserOnBoardingProgress()
        {
            var query = "DELETE FROM ob_progress";
            return _connection.ExecuteAsync(query);
        }


        /// <summary>
        /// Returns the Data of the newest users-name entry, so a later rename wins. It returns an
        /// empty string when no name was stored.
        /// </summary>
        public async Task<string> GetOnBoardingUsersName()
        {
            var query = _connection.Table<OnBoardingProgressTable>().Where(t => t.DataType == OnBoardingProgressTable.DATA_TYPE_USERS_NAME).OrderByDescending(c => c.Timestamp);
            var nameEntries = await query.ToListAsync();

            if (nameEntries != null && nameEntries.Count > 0)
            {
                return nameEntries[0].Data;
            }

            return "";
        }

        /// <summary>
        /// Onboarding counts as in progress only when there is progress and no end entry. For
        /// example, rows [name, step] give true, rows [name, step, end] give false, and no rows
        /// give false.
        /// </summary>
        public async Task<bool> IsOnBoardingInProgress()
        {
            var query = _connection.Table<OnBoardingProgressTable>();
            var allUserProgress = await query.ToListAsync();
            if (allUserProgress != null && allUserProgress.Count > 0)
            {
                // check if any progress is missing on boarding end progress
                foreach(var progress in allUserProgress)
                {
                    if (progress.DataType == OnBoardingProgressTable.DATA_TYPE_ON_BOARDING_END)
                    {
                        return false;
                    }
                }
                // no,the on boarding end is missing, the progress is still in the middle
                return true;
            }
            // no progress:
            return false;
        }

        /// <summary>
        /// Must run inside a transaction. Clearing all seven tables before the insert keeps rows
        /// from the old config from mixing with the new one. This also wipes the user's progress.
        /// </summary>
        protected void UpdateTansaction(SQLiteConnection tran, OnBoardingConfig config, int oldVersion = 7)
        {
            tran.Execute("DELETE FROM ob_tasks");
            tran.Execute("DELETE FROM bot_talks");
            tran.Execute("DELETE FROM keyboard_inputs");
            tran.Execute("DELETE FROM choise_inputs");
            tran.Execute("DELETE FROM videos");
            tran.Execute("DELETE FROM ob_progress");
            tran.Execute("DELETE FROM registers");

            // call insert transaction with oldversion = 7 as a fix for old version's app version numbers 
            InsertTansaction(tran, config, oldVersion, config.Version);
        }

        /// <summary>
        /// Returns true only when a remote config was parsed and stored. It returns false when the
        /// remote JSON is missing, cannot be parsed, or the transaction fails.
        /// </summary>
        public async Task<bool> UpdateConfig()
        {
            OnBoardingConfig config = null;
            
            // _tcs must be set before PrepareGetValue, because the handler may complete it during
            // that call. The await below finishes only once the handler has run.
            _tcs = new TaskCompletionSource<bool>();
            bool readSuccess = await _remoteConfiguration.PrepareGetValue(GetRemoteConfigResultHandler);
            await _tcs.Task;
            _tcs = null;

            try
            {
                // Reads the stored value whether or not the fetch succeeded, so a value activated
                // earlier can still be used.
                var remoteJson = _remoteConfiguration.GetString("on_boarding_config");
                if (!string.IsNullOrEmpty(remoteJson))
                {
                    config = JsonConvert.DeserializeObject<OnBoardingJson>(remoteJson).OnBoardingConfig;
                }
            }
            catch (Exception error)
            {
                _logger.LogMessage(LogLevel.Error, "read and parse onBoardingConfig FAIL: " + error);
            }

            if (config == null)
            {
                return false;
            }

            try
            {
                // UpdateTansaction gets the default oldVersion of 7 and passes config.Version as
                // the new version. For example, a config with Version 9 becomes
                // InsertTansaction(tran, config, 7, 9).
                await _connection.RunInTransactionAsync((tran) => {
                    UpdateTansaction(tran, config);
                });
            }
            catch (Exception exc)
            {
                var message = "UpdateConfig FAILED: " + exc.Message;
                if (exc.InnerException != null)
                {
                    message += "\nInner exception: " + exc.InnerException?.ToString();
                }
                _logger.LogMessage(LogLevel.Warning, message);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Activates the fetched values only on success. TrySetResult with a null check ignores
        /// calls that arrive when no UpdateConfig is waiting or after the result has already been
        /// set.
        /// </summary>
        private void GetRemoteConfigResultHandler(bool success)
        {
            if (success)
            {
                bool activated = _remoteConfiguration.ActivateFetched();
                _logger.LogMessage(LogLevel.Trace, "FirebaseRemoteConfig activateFetched: " + activated);
            }
            _tcs?.TrySetResult(success);
        }
    }
}
