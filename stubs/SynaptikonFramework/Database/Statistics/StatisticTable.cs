// Stands in for the framework's statistics row.
using SQLite;

namespace SynaptikonFramework.Database.Statistics
{
    /// <summary>
    /// One value per user and statistic, with the unix time (seconds) of its last change, so a
    /// sync can keep the newer of two values.
    /// </summary>
    [Table("statistics")]
    public class StatisticTable
    {
        [Column("uid")]
        public int UserId { get; set; }

        [Column("stat_type")]
        public int StatType { get; set; }

        [Column("stat_group")]
        public int Group { get; set; }

        [Column("stat_index")]
        public int Index { get; set; }

        [Column("int_value")]
        public int IntValue { get; set; }

        [Column("text_value")]
        public string TextValue { get; set; }

        [Column("timestamp")]
        public long Timestamp { get; set; }
    }
}
