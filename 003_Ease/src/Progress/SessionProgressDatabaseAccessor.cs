/*
 * Stores and reads a user's per-session training progress in the SQLite table
 * nn_user_ease_session, which it creates and drops through the base accessor's versioned steps.
 * Progress rows are written locally. Rows without a server timestamp are collected for posting,
 * and the server's copies are written back afterwards. Reads join the progress rows to
 * training_session on training and session id, so each row gets the session's Weight, which serves
 * as its position within a training. GetTrainingDetailedInfo turns that join into a per-position
 * map of level states, and GetLastTrainingId picks the training to resume while passing over
 * mini-session trainings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Ease.Progress.Model;
using SQLite;
using SynaptikonFramework.Database;
using SynaptikonFramework.Database.Extensions;
using SynaptikonFramework.Interfaces.Database;
using SynaptikonFramework.Interfaces.DebugLog;
using Ease.Training.Model.Configuration.Configuration.Database;
using System.Collections.ObjectModel;

namespace Ease.Progress
{
    /// <summary>
    /// Serves as its own IVersioned config: LoadConfig returns this instance, so the Version below
    /// is the one reported for this schema.
    /// </summary>
    public class SessionProgressDatabaseAccessor : BaseDatabaseAccessor<IVersioned>, IVersioned
    {
        public const string COLUMN_MAX_WEIGHT = "max_weight";

        /// <summary>
        /// Training ids treated as mini-session trainings; GetLastTrainingId passes over them when
        /// the user's history holds any other training.
        /// </summary>
        public static readonly ReadOnlyCollection<int> MiniSessionTrainings = new ReadOnlyCollection<int>(new[] { 8, 9, 10 });

        /// <summary>
        /// Joins each progress row to its training_session row (same training and session id) and
        /// to a per-training subquery exposing the highest Weight as max_weight, so every row
        /// carries its own position and the training's last position.
        /// </summary>
        public const string PROGRESS_AND_SESSION_JOIN_BASE = "SELECT * FROM " +
                "(nn_user_ease_session INNER JOIN training_session ON nn_user_ease_session.training_id = training_session.TrainingId " +
                "AND nn_user_ease_session.session_id = training_session.SessionId) INNER JOIN " +
                "((SELECT Max(Weight) AS max_weight, TrainingId AS max_tid FROM " +
                "training_session GROUP BY TrainingId)) ON nn_user_ease_session.training_id = max_tid";

        public SessionProgressDatabaseAccessor(IDatabase connection, ILogger logger) : base(connection, logger)
        {
        }

        public override string ConfigId => "SessionProgress";

        public int Version => 6;

        /// <summary>
        /// Only the progress table is checked; training_session is read by the joins but is not
        /// created here.
        /// </summary>
        protected override async Task<bool> AllTablesExist()
        {
            return await TableExists(new[] { "nn_user_ease_session" });
        }

        protected override void DropTansaction(SQLiteConnection tran, int oldVersion, int newVersion)
        {
            tran.DropTable<SessionProgressTable>();
            _logger.LogMessage(LogLevel.Release, "DropTansaction OK");
        }

        protected override void CreateTansaction(SQLiteConnection tran, int oldVersion, int newVersion)
        {
            // The primary key (uid, start_ts) allows one row per user per session start, which
            // lets InsertOrReplaceProgress overwrite an existing start.
            string query = "CREATE TABLE IF NOT EXISTS nn_user_ease_session (" +
                "uid integer NOT NULL, start_ts integer NOT NULL, version integer NOT NULL, " +
                "variant varchar NOT NULL, end_ts integer NOT NULL, training_id" +
                " integer NOT NULL, session_id integer NOT NULL, quit_position integer NOT NULL, " +
                "server_ts integer NOT NULL, PRIMARY KEY (uid, start_ts));";
            tran.Execute(query);
            _logger.LogMessage(LogLevel.Release, "CreateTansaction OK");
        }

        /// <summary>
        /// Nothing to seed; rows come only from InsertOrReplaceProgress and SaveServerProgress.
        /// </summary>
        protected override void InsertTansaction(SQLiteConnection tran, IVersioned config, int oldVersion, int newVersion)
        {
        }

        protected override async Task<IVersioned> LoadConfig()
        {
            return this;
        }

        public async Task InsertOrReplaceProgress(SessionProgressTable progress)
        {
            try
            {
                // INSERT OR REPLACE resolves against the (uid, start_ts) key, so saving the same
                // session start again replaces the row instead of adding one; failures are logged
                // and swallowed, and the caller gets no signal.
                await _connection.InsertOrReplaceAsync(progress);
            }
            catch (Exception e)
            {
                _logger.LogMessage(LogLevel.Error, "InsertOrReplaceProgress query failed " + e.Message);
            }
        }

        /// <summary>
        /// Row type for the grouped query in GetTrainingDetailedInfo: Weight maps to Position,
        /// while max_start and max_end receive the per-position aggregates.
        /// </summary>
        private class MapDetailedProgressJoin : SessionProgressTable
        {
            [Column("Weight")] public int Position { get; set; }

            [Column("max_start")] public int MaxStartTS { get; set; }

            [Column("max_end")] public int MaxEndTS { get; set; }
        }

        public async Task<int> GetLastTrainingId(int userId, int freeTrainingFallback)
        {
            int res = freeTrainingFallback;
            // Newest start comes first, so the first non-mini entry found is the most recently
            // started regular training.
            List<SessionProgressTable> data = await _connection.Table<SessionProgressTable>().Where(s => s.UserId == userId).OrderByDescending(t => t.StartTS)
                .ToListAsync();
            if (data != null && data.Count > 0)
            {
                // If every row is a mini-session training, this newest one is kept; with no rows
                // the fallback is returned. Example: ids newest to oldest 9, 8, 3 give 3; ids 9, 8
                // give 9.
                res = data[0].TrainingId;
                foreach (SessionProgressTable item in data)
                {
                    if (!MiniSessionTrainings.Any(y => y == item.TrainingId))
                    {
                        res = item.TrainingId;
                        break;
                    }
                }
            }
            return res;
        }

        public async Task<TrainingDetailedProgressVO> GetTrainingDetailedInfo(int userId, int trainingId, bool trainingUnLocked, bool isDebug = false)
        {
            string[] tags = { "training_" + trainingId + "_tag_1", "training_" + trainingId + "_tag_2" };
            bool finished = false;
            // max ends up as the highest Weight of the training, at least 1; end and
            // lastStartedPosition default to position 1.
            int max = 1;
            int end = 1;
            int lastStartedPosition = 1;

            var levelWeightMap = new Dictionary<int, SessionProgressDataVO>();

            // Position 1 exists even when the training has no sessions, so the Current assignment
            // at the end has an entry for the default position.
            levelWeightMap[lastStartedPosition] = new SessionProgressDataVO(trainingId, 0, lastStartedPosition, LevelState.Locked);
            try
            {
                List<TrainingSessionTable> sessions =
                        await _connection.Table<TrainingSessionTable>().Where(s => s.TrainingId == trainingId).ToListAsync();
                if (sessions != null)
                {
                    foreach (TrainingSessionTable session in sessions)
                    {
                        // Every position starts Locked; later steps unlock or finish those the
                        // user has reached.
                        levelWeightMap[session.Weight] = new SessionProgressDataVO(trainingId, session.SessionId, session.Weight, LevelState.Locked);
                        max = Math.Max(max, session.Weight);
                    }
                }

                // One row per Weight, highest first, carrying the latest end and start timestamps
                // of the user's sessions at that position; a max_end of 0 means no session at that
                // position has ended.
                string userProgressSelect = "SELECT * , MAX(nn_user_ease_session.end_ts) AS max_end"
                        + ", MAX(nn_user_ease_session.start_ts) AS max_start FROM (nn_user_ease_session " + "INNER JOIN "
                        + "training_session ON nn_user_ease_session.training_id"
                        + " = training_session.TrainingId " + "AND nn_user_ease_session."
                        + "session_id = training_session.SessionId) " + "WHERE "
                        + "nn_user_ease_session.training_id = " + trainingId + " AND "
                        + "nn_user_ease_session.uid = " + userId + " " + "GROUP BY training_session"
                        + ".Weight ORDER BY training_session.Weight "
                        + "DESC";

                List<MapDetailedProgressJoin> prog = await _connection.QueryAsync<MapDetailedProgressJoin>(userProgressSelect);
                if (prog != null && prog.Count > 0)
                {
                    MapDetailedProgressJoin first = prog[0];
                    // Finished only when the furthest position reached is the last one and has
                    // ended.
                    finished = max == first.Position && first.MaxEndTS > 0;

                    // Example: max 5 and furthest position 3 with max_end > 0, so position 4
                    // becomes Unlocked in both State and OriginalState.
                    if (first.Position < max && first.MaxEndTS > 0)
                    {
                        levelWeightMap[first.Position + 1].State = levelWeightMap[first.Position + 1].OriginalState = LevelState.Unlocked;
                    }

                    // Same example gives end 4; if position 3 had not ended, end stays 3.
                    end = first.MaxEndTS > 0 ? Math.Min(first.Position + 1, max) : first.Position;

                    long lastStart = 0;
                    // Rows are ordered by Weight descending, so this equals first.Position;
                    // positions 1 up to it are unlocked in State only, which also covers positions
                    // with no rows in the history.
                    int localmax = prog.Max(x => x.Position);
                    if (localmax > 0)
                        for (int i = 0; i < localmax; i++)
                            levelWeightMap[(i + 1)].State = LevelState.Unlocked;

                    foreach (MapDetailedProgressJoin item in prog)
                    {
                        if (levelWeightMap.ContainsKey(item.Position))
                        {
                            // Played positions get Finished or Unlocked in both State and
                            // OriginalState, overwriting the blanket unlock above.
                            levelWeightMap[item.Position].State = levelWeightMap[item.Position].OriginalState = item.MaxEndTS > 0 ? LevelState.Finished : LevelState.Unlocked;
                            levelWeightMap[item.Position].Cancelled = item.IsSessionCancelled;
                            levelWeightMap[item.Position].Finished = item.IsSessionFinished;
                            levelWeightMap[item.Position].QuitPosition = item.QuitPosition;

                            // The position with the latest start decides Current: the next
                            // position if that session ended, otherwise the same one. Example:
                            // latest start at position 2, ended, max 5 gives 3.
                            if (lastStart < item.MaxStartTS)
                            {
                                lastStart = item.MaxStartTS;
                                lastStartedPosition = item.MaxEndTS > 0 ? Math.Min(item.Position + 1, max) : item.Position;
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // On failure the map keeps whatever was filled in so far, and the default values
                // for finished, end and lastStartedPosition stand.
                _logger.LogMessage(LogLevel.Error, "GetMapDetailedProgressForTraining query failed " + e.Message);
            }
            // Runs even after a caught error; only State becomes Current, while OriginalState
            // keeps its computed value.
            levelWeightMap[lastStartedPosition].State = LevelState.Current;

            return new TrainingDetailedProgressVO(trainingId, levelWeightMap, finished, end, trainingUnLocked, isDebug, tags);
        }

        public async Task<PostSessionProgressVO> GetSyncProgress(int userId)
        {
            try
            {
                // Collects rows still without a server timestamp, excluding those carrying the
                // NO_START_TS marker, for posting.
                List<SessionProgressTable> res = await _connection.Table<SessionProgressTable>().Where(s => s.UserId == userId && s.ServerTimestamp == 0 &&
                        s.StartTS != SessionProgressTable.NO_START_TS).ToListAsync();
                if (res != null && res.Count > 0)
                {
                    return new PostSessionProgressVO(res.ToArray());
                }
                // Never returns null: having no rows and a failure both yield an empty array.
                return new PostSessionProgressVO(new SessionProgressTable[0]);
            }
            catch (Exception e)
            {
                _logger.LogMessage(LogLevel.Error, "GetSyncProgress failed " + e.Message);
                return new PostSessionProgressVO(new SessionProgressTable[0]);
            }
        }

        public async Task SaveServerProgress(SessionProgressTable[] synchronizedProgress)
        {
            try
            {
                // Writes the server's copies through the framework's insert-or-update extension;
                // errors are logged and dropped, and the caller is not told.
                await _connection.InsertOrUpdateAllAsync(synchronizedProgress);
            }
            catch (Exception e)
            {
                _logger.LogMessage(LogLevel.Error, "ConfirmSynchronization failed " + e.Message);
            }
        }
    };
};
