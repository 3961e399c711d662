// Stands in for the framework's statistics sync (SynaptikonFramework.Database.Statistics) against the server's UserStatistics service.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Newtonsoft.Json;
using SynaptikonFramework.Configuration.Api;
using SynaptikonFramework.Interfaces.DebugLog;
using SynaptikonFramework.Interfaces.User;
using SynaptikonFramework.Util;
using SynaptikonFramework.Xamarin.Interfaces.RestApi;

namespace SynaptikonFramework.Database.Statistics
{
    /// <summary>
    /// Sends the user's statistics and stores what the server answers; per statistic the newer
    /// timestamp wins on both sides. On the wire a statistic's three numbers are one type:
    /// StatType * 10000 + Group * 100 + Index.
    /// </summary>
    public class StatisticSyncManager
    {
        /// <summary>
        /// Seconds after a user's sync in which a sync that is not forced is skipped.
        /// </summary>
        public const int SYNC_INTERVAL = 300;

        private readonly IStatisticsAccessor _statisticsAccessor;
        private readonly IRestAPIManager _restAPIManager;
        private readonly IUserManager _userManager;
        private readonly ILogger _logger;
        private readonly ConcurrentDictionary<int, long> _lastSync = new ConcurrentDictionary<int, long>();

        public StatisticSyncManager(IStatisticsAccessor statisticsAccessor, IRestAPIManager restAPIManager, IUserManager userManager, ILogger logger)
        {
            _statisticsAccessor = statisticsAccessor;
            _restAPIManager = restAPIManager;
            _userManager = userManager;
            _logger = logger;
        }

        public async Task SyncUserStats(int userId, bool force)
        {
            long lastSync;
            if (userId == -1 || (!force && _lastSync.TryGetValue(userId, out lastSync) && TimestampUtil.NowUnixTimestamp() - lastSync < SYNC_INTERVAL))
            {
                return;
            }
            try
            {
                var rows = await _statisticsAccessor.GetStatisticsToSync(userId);
                var body = new StatList { Stats = rows.Select(r => new StatJson
                {
                    Type = r.StatType * 10000 + r.Group * 100 + r.Index,
                    IntValue = r.IntValue,
                    TextValue = r.TextValue,
                    Timestamp = r.Timestamp
                }).ToList() };
                var response = await _restAPIManager.Post(AvailableServices.UserStatistics,
                    new Dictionary<string, string> { { "userId", userId.ToString() } }, body);
                if (!response.IsSuccessStatusCode)
                {
                    _logger.LogMessage(LogLevel.Warning, "SyncUserStats failed: " + (int)response.StatusCode + " " + response.ReasonPhrase);
                    return;
                }
                var answer = JsonConvert.DeserializeObject<StatList>(await response.Content.ReadAsStringAsync());
                await _statisticsAccessor.MergeStatistics(answer.Stats.Select(s => new StatisticTable
                {
                    UserId = userId,
                    StatType = s.Type / 10000,
                    Group = s.Type / 100 % 100,
                    Index = s.Type % 100,
                    IntValue = (int)s.IntValue,
                    TextValue = s.TextValue,
                    Timestamp = s.Timestamp
                }));
                _lastSync[userId] = TimestampUtil.NowUnixTimestamp();
            }
            catch (Exception e)
            {
                _logger.LogMessage(LogLevel.Error, "SyncUserStats failed: " + e.Message);
            }
        }

        /// <summary>
        /// Stores each default for the signed-in user where the statistic has no value yet.
        /// </summary>
        public async Task SetupInitalData(Dictionary<Statistic, StatisticValueVO> defaults)
        {
            var userId = await _userManager.GetCurrntUserId(false);
            foreach (var entry in defaults)
            {
                if (!(await _statisticsAccessor.GetValueForStatistic(entry.Key, userId)).Exists)
                {
                    await _statisticsAccessor.ModifyStatistic(entry.Key, entry.Value, userId);
                }
            }
        }

        private class StatList
        {
            public List<StatJson> Stats { get; set; }
        }

        private class StatJson
        {
            public int Type { get; set; }
            public long IntValue { get; set; }
            public string TextValue { get; set; }
            public long Timestamp { get; set; }
        }
    }
}
