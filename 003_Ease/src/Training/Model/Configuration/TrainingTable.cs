/*
 * Holds one training both as a SQLite row of the training table and as a JSON object of the
 * configuration; sessions and extras are marked Ignore, so they travel only in JSON and are not
 * stored in this table.
 */
using System.Collections.Generic;
using Ease.Training.Model.Configuration.Configuration.Database;
using Newtonsoft.Json;
using SQLite;
using SynaptikonFramework.Util;

namespace Ease.Training.Model.Configuration
{
    /// <summary>
    /// The table name is written out here instead of using TABLE_NAME, so both must be changed
    /// together.
    /// </summary>
    [Table("training")]
    public class TrainingTable
    {
        public const string TABLE_NAME = "training";

        public const string COLUMN_ID = "Id";
        public const string COLUMN_TYPE = "Type";
        public const string COLUMN_DESCRIPTION = "Description";
        public const string COLUMN_WEIGHT = "Weight";
        public const string COLUMN_LANGUAGE = "Language";

        [PrimaryKey, NotNull]
        [Column(COLUMN_ID)]
        [JsonProperty(PropertyName = "id")]
        public int Id { get; set; }

        [NotNull]
        [Column(COLUMN_TYPE)]
        [JsonProperty(PropertyName = "type")]
        public int Type { get; set; }

        [MaxLength(200), Column(COLUMN_DESCRIPTION)]
        [JsonProperty(PropertyName = "description")]
        public string Description { get; set; }

        [Ignore]
        [JsonProperty(PropertyName = "sessions")]
        public List<int> Sessions { get; set; }

        [Ignore]
        [JsonProperty(PropertyName = "extra")]
        [JsonConverter(typeof(EmptyArrayOrDictionaryConverter))]
        public Dictionary<string, string> Extra { get; set; }

        [Column(COLUMN_WEIGHT)]
        public int Weight { get; set; }

        /// <summary>
        /// Starting with empty collections means code reading Sessions or Extra after a database
        /// load need not check for null.
        /// </summary>
        public TrainingTable()
        {
            Sessions = new List<int>();
            Extra = new Dictionary<string, string>();
        }

        /// <summary>
        /// Chains to the parameterless constructor so the collections exist before the fields are
        /// set.
        /// </summary>
        public TrainingTable(int id, int type, string description)
            : this()
        {
            Description = description;
            Id = id;
            Type = type;
        }
    }
}
