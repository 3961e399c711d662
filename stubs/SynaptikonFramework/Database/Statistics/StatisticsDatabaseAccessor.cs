// Stands in for the framework's statistics store.
using System.Collections.Generic;
using System.Threading.Tasks;
using SQLite;
using SynaptikonFramework.Interfaces.Database;
using SynaptikonFramework.Interfaces.DebugLog;
using SynaptikonFramework.Util;

namespace SynaptikonFramework.Database.Statistics
{
    public class StatisticsDatabaseAccessor : BaseDatabaseAccessor<IVersioned>, IStatisticsAccessor, IVersioned
    {
        public StatisticsDatabaseAccessor(IDatabase connection, ILogger logger, int premiumStatType) : base(connection, logger)
        {
            PremiumStatType = premiumStatType;
        }

        /// <summary>
        /// Type of the statistic that holds the premium state; only the server decides it.
        /// </summary>
        public int PremiumStatType { get; }

        public override string ConfigId => "Statistics";

        public int Version => 1;

        public async Task<StatisticValueVO> GetValueForStatistic(Statistic statistic, int userId)
        {
            var row = await Find(statistic, userId);
            if (row == null)
            {
                return new StatisticValueVO();
            }
            return new StatisticValueVO { Exists = true, IntValue = row.IntValue, TextValue = row.TextValue };
        }

        public Task ModifyStatistic(Statistic statistic, StatisticValueVO value, int userId)
        {
            return _connection.InsertOrReplaceAsync(new StatisticTable
            {
                UserId = userId,
                StatType = statistic.StatType,
                Group = statistic.Group,
                Index = statistic.Index,
                IntValue = value.IntValue,
                TextValue = value.TextValue,
                Timestamp = TimestampUtil.NowUnixTimestamp()
            });
        }

        public Task<List<StatisticTable>> GetStatisticsToSync(int userId)
        {
            var premiumStatType = PremiumStatType;
            return _connection.Table<StatisticTable>().Where(r => r.UserId == userId && r.StatType != premiumStatType).ToListAsync();
        }

        public Task MergeStatistics(IEnumerable<StatisticTable> rows)
        {
            return _connection.RunInTransactionAsync(tran =>
            {
                foreach (var row in rows)
                {
                    var stored = tran.Table<StatisticTable>().Where(r => r.UserId == row.UserId && r.StatType == row.StatType
                        && r.Group == row.Group && r.Index == row.Index).FirstOrDefault();
                    if (stored == null || stored.Timestamp < row.Timestamp)
                    {
                        tran.InsertOrReplace(row);
                    }
                }
            });
        }

        Task<StatisticTable> Find(Statistic s, int userId)
        {
            return _connection.Table<StatisticTable>()
                .Where(r => r.UserId == userId && r.StatType == s.StatType && r.Group == s.Group && r.Index == s.Index)
                .FirstOrDefaultAsync();
        }

        protected override Task<bool> AllTablesExist()
        {
            return TableExists("statistics");
        }

        protected override void DropTansaction(SQLiteConnection tran, int oldVersion, int newVersion)
        {
            tran.DropTable<StatisticTable>();
        }

        protected override void CreateTansaction(SQLiteConnection tran, int oldVersion, int newVersion)
        {
            tran.Execute("CREATE TABLE IF NOT EXISTS statistics (uid integer NOT NULL, stat_type integer NOT NULL, " +
                "stat_group integer NOT NULL, stat_index integer NOT NULL, int_value integer NOT NULL, text_value varchar, " +
                "timestamp integer NOT NULL, PRIMARY KEY (uid, stat_type, stat_group, stat_index));");
        }

        protected override void InsertTansaction(SQLiteConnection tran, IVersioned config, int oldVersion, int newVersion)
        {
        }

        protected override Task<IVersioned> LoadConfig()
        {
            return Task.FromResult<IVersioned>(this);
        }
    }
}
