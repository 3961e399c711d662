/*
 * Defines the SQLite row type for the "ob_progress" table, which stores one row per onboarding
 * step id with a timestamp, optional typed data and a milestone flag. The constants give the
 * table, column and data-type names for code that builds queries or fills DataType by hand.
 */
using SQLite;

namespace Ease.OnBoarding.Model.Configs
{
    [Table("ob_progress")]
    public class OnBoardingProgressTable
    {
        /// <summary>
        /// SQLite needs this parameterless constructor to build rows it reads back.
        /// </summary>
        public OnBoardingProgressTable() {}

        /// <summary>
        /// Timestamp stays 0 here, and 0 passes its NotNull rule, so callers must set it themselves
        /// for it to mean anything.
        /// </summary>
        public OnBoardingProgressTable(int stepId, bool isMilestone)
        {
            StepId = stepId;
            IsMilestone = isMilestone;
        }

        public OnBoardingProgressTable(int stepId, bool isMilestone, string dataType) : this(stepId, isMilestone)
        {
            DataType = dataType;
        }

        public const string TABLE_NAME = "ob_progress";

        public const string COLUMN_STEP_ID = "step_id";
        public const string COLUMN_TIMESTAMP = "timestamp";
        public const string COLUMN_DATA_TYPE = "data_type";
        public const string COLUMN_DATA = "data";
        public const string COLUMN_MILESTONE = "milestone";

        /// <summary>
        /// These are the values written to DataType, which tag what the Data column holds.
        /// </summary>
        public const string DATA_TYPE_USERS_NAME = "users_name_input";

        public const string DATA_TYPE_ON_BOARDING_END = "on_boarding_end";
        public const string DATA_TYPE_CHOICE = "users_choice";

        /// <summary>
        /// StepId is the primary key, so inserting a second row for the same step conflicts instead
        /// of adding a duplicate.
        /// </summary>
        [Column(COLUMN_STEP_ID), NotNull, PrimaryKey]
        public int StepId{ get; set; }

        [Column(COLUMN_TIMESTAMP), NotNull]
        public long Timestamp{ get; set; }

        [Column(COLUMN_DATA_TYPE)]
        public string DataType{ get; set; }

        [Column(COLUMN_DATA)]
        public string Data { get; set; }

        [Column(COLUMN_MILESTONE), NotNull]
        public bool IsMilestone{ get; set; }
    }
}
