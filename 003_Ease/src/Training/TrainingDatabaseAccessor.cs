/*
 * Keeps a training configuration in three SQLite tables and answers queries about trainings and
 * their ordered sessions. The configuration comes from an embedded JSON resource and is written
 * through the drop, create and insert hooks overridden from the base accessor. Insertion gives
 * trainings and sessions 1-based weights in list order, and later queries sort by those weights.
 * GetSession combines the user's session-length and instruction-level statistics with the current
 * language to build a relative audio file path. UpdateConfig empties all three tables and
 * reinserts the configuration in one transaction.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Net.Http;
using System.Reflection;
using System.Threading.Tasks;
using Newtonsoft.Json;
using SQLite;
using SynaptikonFramework.Database;
using SynaptikonFramework.Database.Statistics;
using SynaptikonFramework.Interfaces.Database;
using SynaptikonFramework.Interfaces.DebugLog;
using SynaptikonFramework.Xamarin.Utils;
using Ease.Training.Model.Configuration;
using Ease.Training.Model.Configuration.Database;
using Ease.Training.Model.Configuration.Configuration.Database;
using Ease.Model.Statistics;
using Ease.Model;
using Ease.Progress;


namespace Ease.Training
{
	public class TrainingDatabaseAccessor : BaseDatabaseAccessor<TrainingConfig>
	{
		/// <summary>
		/// Returned by GetFirstFreeTrainingId when no free training row exists or when the lookup
		/// throws.
		/// </summary>
		public const int FREE_TRAINING_ID_FALLBACK = 1;

		/// <summary>
		/// Prefixed to every file name built in GetSession, giving for example
		/// "0040/sessions/5_2_3_66_de.mp3".
		/// </summary>
		const string BaseUrl = "0040/sessions/";

		readonly ILocaleManager _localeManager;
		readonly IStatisticsAccessor _statisticsAccessor;
		readonly EaseAppConfigDatabaseAccessor _appConfigDatabaseAccessor;

		public const string TrainingDefaultLanguage = "de"; 

		public TrainingDatabaseAccessor(IDatabase connection, 
			ILogger logger,
			ILocaleManager localeManager,
			IStatisticsAccessor statisticsAccessor,
			EaseAppConfigDatabaseAccessor easeAppConfigDatabaseAccessor) : base(connection, logger)
		{
			_localeManager = localeManager;
			_statisticsAccessor = statisticsAccessor;
			_appConfigDatabaseAccessor = easeAppConfigDatabaseAccessor;
		}

		public override string ConfigId
		{
			get
			{
				return "TrainingConfigurationJSON";
			}
		}

		// Override hooks

		protected override async Task<bool> AllTablesExist()
		{
			// These names must match the tables created in CreateTansaction and cleared in
			// UpdateTansaction.
			return await TableExists(
				"training",
				"training_session",
				"training_extra"
			);
		}

		/// <summary>
		/// All three tables are dropped regardless of the version numbers passed in.
		/// </summary>
		protected override void DropTansaction(SQLiteConnection tran, Int32 oldVersion, Int32 newVersion)
		{
			tran.DropTable<TrainingTable>();
			tran.DropTable<TrainingSessionTable>();
			tran.DropTable<TrainingExtraTable>();
		}

		/// <summary>
		/// The composite key (TrainingId, SessionId) makes an insert fail if a training lists the
		/// same session id twice, and training_extra columns are declared without types.
		/// </summary>
		protected override void CreateTansaction(SQLiteConnection tran, Int32 oldVersion, Int32 newVersion)
		{

			// Create training table.
			tran.CreateTable<TrainingTable>();

			// Create training sessions table. This table saves the relation between trainings and sessions.
			tran.Execute(
				"CREATE TABLE IF NOT EXISTS training_session (" +
				$"{nameof(TrainingSessionTable.TrainingId)} integer NOT NULL, " +
				$"{nameof(TrainingSessionTable.SessionId)} integer NOT NULL, " +
				$"{nameof(TrainingSessionTable.Weight)} integer NOT NULL, " +
				$"PRIMARY KEY ({nameof(TrainingSessionTable.TrainingId)}, {nameof(TrainingSessionTable.SessionId)})" +
				");"
			);

			// Create training extra table.
			tran.Execute(
				"CREATE TABLE IF NOT EXISTS training_extra (" +
				"training_id, " +
				"key, " +
				"value, " +
				"PRIMARY KEY (training_id, key)" +
				");"
			);
		}

		protected override void InsertTansaction(SQLiteConnection tran, TrainingConfig config, int oldVersion, int newVersion)
		{
			// Training weights start at 1 and follow the order of config.Trainings, so
			// OrderBy(Weight) in the queries reproduces the configuration order.
			var weight = 1;
			foreach (var training in config.Trainings)
			{
				training.Weight = weight;
				weight++;

				// Insert training information into the Training Table
				tran.Insert(training);

				// Insert the gathered sessions into the TrainingSessionTable
				for (int i = 0; i < training.Sessions.Count; ++i){
					// A session's weight is its 1-based position in the training's list, so
					// Sessions [7, 3, 9] become rows with weights 1, 2 and 3.
					tran.Insert(new TrainingSessionTable(training.Id, training.Sessions[i], i+1));
				}

				// A training without extras writes no training_extra rows.
				if(training.Extra != null){
					var extras = new List<TrainingExtraTable>();
					foreach (var extra in training.Extra)
					{
						extras.Add(new TrainingExtraTable(training.Id, extra.Key, extra.Value));
					}
					tran.InsertAll(extras.ToArray());
				}
			}
		}


		protected override async Task<TrainingConfig> LoadConfig()
		{
			TrainingConfig config = null;

			try
			{
				var assembly = GetType().GetTypeInfo().Assembly;
				using (var stream = assembly.GetManifestResourceStream("Ease.Resources.TrainingConfigurationFallback.json"))
				{
					char[] buffer;
					using (var reader = new StreamReader(stream))
					{
						buffer = new char[reader.BaseStream.Length];
						await reader.ReadAsync(buffer, 0, (int)reader.BaseStream.Length);
					}

					// Extract text within json that we want
					config = JsonConvert.DeserializeObject<TrainingJson>(new string(buffer)).TrainingConfig;

					_logger.LogMessage(LogLevel.Info, "read trainingConfig OK");
				}
			}
			catch (Exception ex)
			{
				// Any failure, whether reading the resource or parsing it, is only logged, and the
				// method returns null.
				_logger.LogMessage(LogLevel.Error, $"read and pase trainingConfig FAIL: {ex}");
			}
			return config;
		}


		/// <summary>
		/// Returns false both when no row matches and when the query throws, so callers cannot tell
		/// the two apart.
		/// </summary>
		public async Task<bool> TrainingIsAvailable(int trainingId)
		{
			try
			{
				var trainings = await _connection.Table<TrainingTable>().Where(t => t.Id == trainingId).ToListAsync();
				return trainings.Count > 0;
			}
			catch (Exception e)
			{
				_logger.LogMessage(LogLevel.Error, $"TrainingIsAvailable query failed {e.Message}");
				return false;
			}
		}

		public async Task<int> GetPositionSession(int trainingId,int sessionId)
		{
			try
			{
				// Returns the weight of the matching row, which is its 1-based position, so for
				// sessions [7, 3, 9] session 3 gives 2. It returns -1 when the session is not in
				// the training or the query fails.
				var sessions = await _connection.Table<TrainingSessionTable>().Where(t => t.TrainingId == trainingId).OrderBy(m=>m.Weight).ToListAsync();
				if(sessions.Any(x=>x.SessionId==sessionId))
				{
					for (int i = 0; i < sessions.Count; i++) 
					{
					  if(sessions[i].SessionId == sessionId)
					  	return sessions[i].Weight; // return index of session
					}
				}
				return -1;
			}
			catch (Exception e)
			{
				_logger.LogMessage(LogLevel.Error, $"GetPositionSession query failed {e.Message}");
				return -1;
			}
		}

		/// <summary>
		/// A null list returns every training, while an empty list matches none. Unlike the other
		/// queries, exceptions are not caught here.
		/// </summary>
		public Task<TrainingTable[]> GetTrainings(List<int> ids = null) {
			var query = _connection.Table<TrainingTable>().OrderBy(t => t.Weight);
			if(ids != null) {
				query = query.Where(t => ids.Contains(t.Id));
			}
			return query.ToArrayAsync();
		}

		public async Task<TrainingTable[]> GetFreeTrainings()
		{
			return await formatTrainingsQuery(
				_connection.Table<TrainingTable>()
					.Where(t => t.Type == TrainingConstants.TRAINING_TYPE_FREE)
					.OrderBy(t => t.Weight)
			);
		}

		public async Task<TrainingTable[]> GetMiniTrainings()
		{
			return await formatTrainingsQuery(
				_connection.Table<TrainingTable>()
					.Where(t => t.Type == TrainingConstants.TRAINING_TYPE_MINI_SESSION)
					.OrderBy(t => t.Weight)
			);
		}

		/// <summary>
		/// A failed query is logged and yields an empty array, the same result as no matching rows.
		/// The message names GetFreeTrainings even when it is called for mini trainings.
		/// </summary>
		async Task<T[]> formatTrainingsQuery<T>(AsyncTableQuery<T> query) where T: new()
		{
			try
			{
				var rows = await query.ToListAsync();

				if (rows.Count > 0)
				{
					return rows.ToArray();
				}
				// Returns an empty result.
				return new T[]{};
			}
			catch (Exception e)
			{
				_logger.LogMessage(LogLevel.Error, "GetFreeTrainings query failed " + e.Message);
				return new T[]{};
			}
		}

		/// <summary>
		/// The first free training by weight is chosen, so the lowest-weighted free entry in the
		/// configuration wins.
		/// </summary>
		public async Task<int> GetFirstFreeTrainingId()
		{
			try
			{
				var freeTrainings = await GetFreeTrainings();
				if (freeTrainings.Length > 0)
				{
					return freeTrainings[0].Id;
				}
				_logger.LogMessage(LogLevel.Warn, "There is no free trainings in database. Fallback " + FREE_TRAINING_ID_FALLBACK + " selected.");
				return FREE_TRAINING_ID_FALLBACK;
			}
			catch (Exception e)
			{
				_logger.LogMessage(LogLevel.Error, "GetFirstFreeTraining query failed. Fallback "+FREE_TRAINING_ID_FALLBACK+" selected. " + e.Message);
				return FREE_TRAINING_ID_FALLBACK;
			}
		}

		/// <summary>
		/// The language is read once and shared by all sessions. Each session is built by awaiting
		/// GetSession in turn, in weight order.
		/// </summary>
		public async Task<SessionVO[]> GetTrainingSessions(int trainingId, int userId, int variation = -1)
		{
			var language = _localeManager.GetLanguage();
			var sessions = new List<SessionVO>();

			var trainingSessionRows = await _connection.Table<TrainingSessionTable>()
				.Where(t => t.TrainingId==trainingId)
				.OrderBy(m=> m.Weight)
				.ToListAsync();

			foreach (var session in trainingSessionRows)
			{
				sessions.Add(await GetSession(trainingId, session.SessionId, userId, variation, language));
			}
			return sessions.ToArray();
		}

		public async Task<SessionVO> GetSession(int trainingId, int sessionId, int userId, int variation = -1, string language = "")
		{
			if (string.IsNullOrEmpty(language)) {
				language = _localeManager.GetLanguage ();
			}

			var durationValue = await _statisticsAccessor.GetValueForStatistic(StatisticFactory.SessionLength(), userId);
			EaseAppConfigDatabaseAccessor.SessionLength duration;
			// The TryParse result is ignored, so unparsable text leaves duration at the enum's
			// default value.
			Enum.TryParse(durationValue.TextValue, out duration);

			// Trainings listed in MiniSessionTrainings keep duration level 3 and guidance 33, and
			// their statistics are not consulted.
			int duration_level = 3;
			var guidance_level = 33;
			if (!SessionProgressDatabaseAccessor.MiniSessionTrainings.Contains(trainingId)) {
				duration_level = await _appConfigDatabaseAccessor.GetSessionLength (duration);
				var guidanceValue = await _statisticsAccessor.GetValueForStatistic (StatisticFactory.SessionInstructionLevel (), userId);
				// Instruction level maps to three steps: above 67 gives 100, 35 to 67 gives 66,
				// and the rest give 33. For example, 50 maps to 66.
				if (guidanceValue.IntValue > 67) {
					guidance_level = 100;
				} else if (guidanceValue.IntValue > 34) {
					guidance_level = 66;
				}
			}

			var file = BaseUrl + constructFilename (trainingId, sessionId, guidance_level, duration_level, language, variation);

			return new SessionVO (trainingId, sessionId, file);
		}

		string constructFilename(int trainingId, int sessionId, int guidancelevel, int duration, string language, int variation = -1)
		{
			// Duration comes before guidance in the name, so training 5, session 2, duration 3,
			// guidance 66 and "de" give "5_2_3_66_de.mp3", or "5_2_3_66_de_1.mp3" with variation
			// 1.
			var filename = trainingId.ToString() + "_" + sessionId.ToString() + "_" + duration.ToString() + "_" + guidancelevel.ToString() + "_" + language;
			if (variation == -1)
				return filename + ".mp3";
			else
				return filename + "_" + variation.ToString() + ".mp3";
		}


		/// <summary>
		/// Rows are deleted but the tables are kept, and config.Version is passed on as the new
		/// version.
		/// </summary>
		protected void UpdateTansaction(SQLiteConnection tran, TrainingConfig config, Int32 oldVersion)
		{
			tran.Execute("DELETE FROM training");
			tran.Execute("DELETE FROM training_session");
			tran.Execute("DELETE FROM training_extra");
			InsertTansaction(tran, config, oldVersion, config.Version);
		}

		public async Task UpdateConfig(TrainingConfig config, Int32 oldVersion)
		{
			try
			{
				// Running the delete and reinsert in one transaction means a failure midway rolls
				// back rather than leaving the tables empty. The exception is logged as Fatal and
				// not rethrown, so callers never see the failure.
				await _connection.RunInTransactionAsync(tran => UpdateTansaction(tran, config, oldVersion));
			}
			catch(Exception e)
			{
				var s = "UpdateConfig FAILED: " + e.Message;
				if (e.InnerException != null)
					s = s + "\nInner exception: " + e.InnerException;
				_logger.LogMessage(LogLevel.Fatal, s);
			}
		}
	}
}
