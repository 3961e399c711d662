/*
 * Defines one onboarding task that serves both as a SQLite row in "ob_tasks" and as a JSON object.
 * This lets tasks read from configuration JSON, as in OnBoardingConfig.Tasks, use the same type
 * for storage. Each task pairs a trigger type and its text data with an action type and action id.
 * It also holds a map position with its PositionIsSession flag, milestone and BlockMapSliding
 * values, and an optional tracking id. Column names and JSON property names are separate constants
 * with equal text, so changing one set alters only that format.
 */
using SQLite;
using Ease.Schedulemanager.Triggers;
using Ease.Bot.Model;
using Newtonsoft.Json;

namespace Ease.OnBoarding.Model.Configs
{
    [Table("ob_tasks")]
    public class OnBoardingTaskTable
    {
        /// <summary>
        /// Both SQLite and Json.NET need this parameterless constructor to create instances.
        /// </summary>
        public OnBoardingTaskTable() {}

        public const string TABLE_NAME = "ob_tasks";
        public const string COLUMN_ID = "id";
        public const string COLUMN_TRIGGER_TYPE = "trigger_type";
        public const string COLUMN_TRIGGER_DATA = "trigger_data";
        public const string COLUMN_MAP_POSITION = "map_position";
        public const string COLUMN_POSITION_IS_SESSION = "position_is_session";
        public const string COLUMN_ACTION_TYPE = "action_type";
        public const string COLUMN_ACTION_ID = "action_id";
        public const string COLUMN_IS_MILESTONE = "is_milestone";
        public const string COLUMN_BLOCK_SLIDING = "block_map_sliding";
        public const string COLUMN_TRACKNG_ID = "tracking_id";

        /// <summary>
        /// These JSON keys currently match the column names string for string, but nothing ties the
        /// two sets together.
        /// </summary>
        public const string JSON_PROPERTY_ID = "id";
        public const string JSON_PROPERTY_TRIGGER_TYPE = "trigger_type";
        public const string JSON_PROPERTY_TRIGGER_DATA = "trigger_data";
        public const string JSON_PROPERTY_MAP_POSITION = "map_position";
        public const string JSON_PROPERTY_POSITION_IS_SESSION = "position_is_session";
        public const string JSON_PROPERTY_ACTION_TYPE = "action_type";
        public const string JSON_PROPERTY_ACTION_ID = "action_id";
        public const string JSON_PROPERTY_IS_MILESTONE = "is_milestone";
        public const string JSON_PROPERTY_BLOCK_SLIDING = "block_map_sliding";
        public const string JSON_PROPERTY_TRACKNG_ID = "tracking_id";

        /// <summary>
        /// Id is the primary key, so two tasks with the same id in the data conflict when stored.
        /// </summary>
        [Column(COLUMN_ID), PrimaryKey, NotNull]
        [JsonProperty(PropertyName = JSON_PROPERTY_ID)]
        public int Id{ get; set; }

        [Column(COLUMN_TRIGGER_TYPE), NotNull]
        [JsonProperty(PropertyName = JSON_PROPERTY_TRIGGER_TYPE)]
        public AvailableTriggers TriggerType{ get; set; }

        /// <summary>
        /// The column is declared with a 100-character limit and NotNull, so a task must always
        /// carry some trigger data to be inserted.
        /// </summary>
        [Column(COLUMN_TRIGGER_DATA), NotNull, MaxLength(100)]
        [JsonProperty(PropertyName = JSON_PROPERTY_TRIGGER_DATA)]
        public string TriggerData{ get; set; }

        [Column(COLUMN_MAP_POSITION), NotNull]
        [JsonProperty(PropertyName = JSON_PROPERTY_MAP_POSITION)]
        public int MapPosition { get; set; }

        [Column(COLUMN_POSITION_IS_SESSION), NotNull]
        [JsonProperty(PropertyName = JSON_PROPERTY_POSITION_IS_SESSION)]
        public bool PositionIsSession { get; set; }

        [Column(COLUMN_ACTION_TYPE), NotNull]
        [JsonProperty(PropertyName = JSON_PROPERTY_ACTION_TYPE)]
        public BotActions ActionType{ get; set; }

        [Column(COLUMN_ACTION_ID), NotNull]
        [JsonProperty(PropertyName = JSON_PROPERTY_ACTION_ID)]
        public int ActionId{ get; set; }

        [Column(COLUMN_IS_MILESTONE), NotNull]
        [JsonProperty(PropertyName = JSON_PROPERTY_IS_MILESTONE)]
        public bool IsMilestone{ get; set; }

        /// <summary>
        /// This is held as an int, unlike the bool IsMilestone, so the JSON must supply a number
        /// here.
        /// </summary>
        [Column(COLUMN_BLOCK_SLIDING), NotNull]
        [JsonProperty(PropertyName = JSON_PROPERTY_BLOCK_SLIDING)]
        public int BlockMapSliding{ get; set; }

        /// <summary>
        /// TrackingId is the only task column without NotNull, so tasks may be stored without one.
        /// </summary>
        [Column(COLUMN_TRACKNG_ID)]
        [JsonProperty(PropertyName = JSON_PROPERTY_TRACKNG_ID)]
        public string TrackingId{ get; set; }
    }
}
