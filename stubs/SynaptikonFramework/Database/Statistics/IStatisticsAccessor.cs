// Stands in for the framework's statistics store interface.
using System.Collections.Generic;
using System.Threading.Tasks;
using SynaptikonFramework.Interfaces.Database;

namespace SynaptikonFramework.Database.Statistics
{
    public interface IStatisticsAccessor : IDatabaseAccessor<IVersioned>
    {
        /// <summary>
        /// Never null: a statistic never stored gives Exists false, IntValue 0 and TextValue null.
        /// </summary>
        Task<StatisticValueVO> GetValueForStatistic(Statistic statistic, int userId);

        /// <summary>
        /// Stores the value and stamps it with the current time.
        /// </summary>
        Task ModifyStatistic(Statistic statistic, StatisticValueVO value, int userId);

        /// <summary>
        /// The user's rows to send to the server: all but the premium state, which only the server
        /// sets.
        /// </summary>
        Task<List<StatisticTable>> GetStatisticsToSync(int userId);

        /// <summary>
        /// Stores the server's rows where they are newer than the stored ones.
        /// </summary>
        Task MergeStatistics(IEnumerable<StatisticTable> rows);
    }
}
