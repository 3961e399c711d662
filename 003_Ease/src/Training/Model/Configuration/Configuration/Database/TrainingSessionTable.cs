/*
 * Maps one row of the SQLite training_session table, which links a training to a session with an
 * integer weight; the column constants let query code name columns without repeating the strings.
 */
using SQLite;

namespace Ease.Training.Model.Configuration.Configuration.Database
{
	[Table(TABLE_NAME)]
	public class TrainingSessionTable
	{
		public const string TABLE_NAME = "training_session";
		public const string COLUMN_WEIGHT = "Weight";
		public const string COLUMN_TRAINING_ID = "TrainingId";
		public const string COLUMN_SESSION_ID = "SessionId";

		public TrainingSessionTable(int trainingId, int sessionId, int weight)
		{
			Weight = weight;
			SessionId = sessionId;
			TrainingId = trainingId;
		}
		/// <summary>
		/// The parameterless constructor lets SQLite-net create instances when it reads rows.
		/// </summary>
		public TrainingSessionTable() { }

        [Column(COLUMN_TRAINING_ID)]
        public int TrainingId { get; set; }

        [Column(COLUMN_SESSION_ID)]
        public int SessionId { get; set; }
        
        [Column(COLUMN_WEIGHT)]
        public int Weight { get; set; }
    }
}
