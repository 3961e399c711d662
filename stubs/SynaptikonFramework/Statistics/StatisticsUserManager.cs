// Stands in for the framework's statistics of the signed-in user (SynaptikonFramework.Database.Statistics).
using System.Threading.Tasks;
using SynaptikonFramework.Interfaces.User;

namespace SynaptikonFramework.Database.Statistics
{
    public interface IStatisticsUserManager
    {
        /// <summary>
        /// Stores the value for the signed-in user and sends it to the server.
        /// </summary>
        Task ModifyStatistic(Statistic statistic, StatisticValueVO value);
    }

    public class StatisticsUserManager : IStatisticsUserManager
    {
        private readonly IStatisticsAccessor _statisticsAccessor;
        private readonly StatisticSyncManager _syncManager;
        private readonly IUserManager _userManager;

        public StatisticsUserManager(IStatisticsAccessor statisticsAccessor, StatisticSyncManager syncManager, IUserManager userManager)
        {
            _statisticsAccessor = statisticsAccessor;
            _syncManager = syncManager;
            _userManager = userManager;
        }

        public async Task ModifyStatistic(Statistic statistic, StatisticValueVO value)
        {
            var userId = await _userManager.GetCurrntUserId(false);
            await _statisticsAccessor.ModifyStatistic(statistic, value, userId);
            await _syncManager.SyncUserStats(userId, true);
        }
    }
}
