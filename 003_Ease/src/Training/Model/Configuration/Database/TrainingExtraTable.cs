/*
 * Maps the SQLite training_extra table of free key/value strings per training; no primary key is
 * declared, so several rows can share one training id.
 */
using SQLite;

namespace Ease.Training.Model.Configuration.Database
{
    [Table(TABLE_NAME)]
    public class TrainingExtraTable
    {
        public const string TABLE_NAME = "training_extra";

        public const string COLUMN_ID = "training_id";
        public const string COLUMN_KEY = "key";
        public const string COLUMN_VALUE = "value";

        public TrainingExtraTable() { }

        public TrainingExtraTable(int id, string key, string value)
        {
            TrainingId = id;
            Key = key;
            Value = value;
        }

        [Column(COLUMN_ID), NotNull]
        public int TrainingId { get; set; }

        /// <summary>
        /// Keys and values are limited to 100 characters and may not be null when written.
        /// </summary>
        [NotNull, MaxLength(100), Column(COLUMN_KEY)]
        public string Key { get; set; }

        [NotNull, MaxLength(100), Column(COLUMN_VALUE)]
        public string Value { get; set; }
    }
}
