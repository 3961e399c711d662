/*
 * Defines the SQLite row and the JSON shape of one training session's progress record, plus the
 * wrapper sent when posting progress. Column attributes map the properties to table columns, while
 * separate JSON names set what is exchanged with the server. UserId and ServerTimestamp exist only
 * locally. Zero in the timestamp and quit-position fields means not set, and the computed flags
 * compare against those markers.
 */
using System;
using SQLite;
using Newtonsoft.Json;

namespace Ease.Progress.Model
{

    [Table(TABLE_NAME)]
	public class SessionProgressTable{

		public const string TABLE_NAME = "nn_user_ease_session";
		public const string COLUMN_USER_ID = "uid";
		public const string COLUMN_START_TS = "start_ts";
		public const string COLUMN_CONFIG_VERSION = "version";
		public const string COLUMN_CONFIG_VARIANT = "variant";
		public const string COLUMN_END_TS = "end_ts";
		public const string COLUMN_TRAINING_ID = "training_id";
		public const string COLUMN_SESSION_ID = "session_id";
		public const string COLUMN_QUIT_POSITON = "quit_position";
		public const string COLUMN_SERVER_TS = "server_ts";

		public const string JSON_PROPERTY_TRAINING_ID = "trainingId";
		public const string JSON_PROPERTY_SESSION_ID = "sessionId";
		public const string JSON_PROPERTY_START_TS = "startTime";
		public const string JSON_PROPERTY_END_TS = "endTime";
		public const string JSON_PROPERTY_QUIT_POSITONS = "quitPosition";
		public const string JSON_PROPERTY_CONFIG_VERSION = "version";
		public const string JSON_PROPERTY_CONFIG_VARIANT = "variant";

		/// <summary>
		/// Zero means not set; the flags below test for strictly greater, so a negative value reads
		/// the same as unset.
		/// </summary>
		public const int NO_START_TS = 0;
		public const int NO_END_TS = 0;
		public const int NO_QUIT_POSITION = 0;
		/// <summary>
		/// Default variant for a new record; SaveOrUpdateSessionProgress overwrites it with the
		/// stored variant or an empty string.
		/// </summary>
		private const string NO_VARIANT = "NO_VARIANT";

		public SessionProgressTable()
		{
			StartTS = NO_START_TS;
			EndTS = NO_END_TS;
			QuitPosition = NO_QUIT_POSITION;
			ServerTimestamp = 0;
			Version = 0;
			Variant = NO_VARIANT;
		}

		/// <summary>
		/// Chains to the default constructor so the unset markers and NO_VARIANT are in place
		/// before the ids are assigned.
		/// </summary>
		public SessionProgressTable(int sessionId, int trainingId) : this()
		{
			SessionId = sessionId;
			TrainingId = trainingId;
		}




		/// <summary>
		/// Excluded from JSON, so it is never sent to or read from the server; the manager fills it
		/// from the current user.
		/// </summary>
		[Column(COLUMN_USER_ID)]
		[NotNull]
		[JsonIgnore]
		public int UserId { get; set; }

		[Column(COLUMN_START_TS)]
		[NotNull]
		[JsonProperty(PropertyName = JSON_PROPERTY_START_TS)]
		public long StartTS { get; set; }

		[Column(COLUMN_CONFIG_VERSION)]
		[NotNull]
		[JsonProperty(PropertyName = JSON_PROPERTY_CONFIG_VERSION)]
		public long Version { get; set; }

		[Column(COLUMN_CONFIG_VARIANT)]
		[NotNull]
		[JsonProperty(PropertyName = JSON_PROPERTY_CONFIG_VARIANT)]
		public string Variant { get; set; }

		[Column(COLUMN_END_TS)]
		[JsonProperty(PropertyName = JSON_PROPERTY_END_TS)]
		public long EndTS { get; set; }

		[Column(COLUMN_TRAINING_ID)]
		[NotNull]
		[JsonProperty(PropertyName = JSON_PROPERTY_TRAINING_ID)]
		public int TrainingId { get; set; }

		[Column(COLUMN_SESSION_ID)]
		[NotNull]
		[JsonProperty(PropertyName = JSON_PROPERTY_SESSION_ID)]
		public int SessionId { get; set; }

		[Column(COLUMN_QUIT_POSITON)]
		[JsonProperty(PropertyName = JSON_PROPERTY_QUIT_POSITONS)]
		public int QuitPosition { get; set; }

		[Column(COLUMN_SERVER_TS)]
		[JsonIgnore]
		public long ServerTimestamp { get; set; }

		/// <summary>
		/// Ignore keeps these computed flags out of the table, and JsonIgnore keeps them out of the
		/// payload.
		/// </summary>
		[Ignore]
		[JsonIgnore]
		public bool IsSessionFinished
		{
			// For example, an EndTS of 0 gives false and any positive Unix time gives true.
			get{ return EndTS > NO_END_TS; }
		}

		[Ignore]
		[JsonIgnore]
		public bool IsSessionStarted
		{
			get{ return StartTS > NO_START_TS; }
		}

		[Ignore]
		[JsonIgnore]
		public bool IsSessionCancelled
		{
			// A positive quit position marks the session as cancelled, regardless of EndTS.
			get{ return QuitPosition > NO_QUIT_POSITION; }
		}
			
	}

	/// <summary>
	/// Request body for posting progress; its one property serializes under "progress", the same
	/// key that GetProgressResponse reads.
	/// </summary>
	public class PostSessionProgressVO
	{
		public const string JSON_PROPERTY_PROGRESSES = "progress";

		public PostSessionProgressVO (SessionProgressTable[] progresses)
		{
			Progresses = progresses;
		}

		[JsonProperty(PropertyName = JSON_PROPERTY_PROGRESSES)]
		public SessionProgressTable[] Progresses{ get; set; }

	}



}
