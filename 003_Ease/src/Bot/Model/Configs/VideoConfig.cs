/*
 * Maps a video component's settings to the videos SQLite table and to JSON. Each row has a
 * required integer primary key, a required video path capped at 100 characters, and an optional
 * trigger type with its string data.
 */
#region

using Ease.Schedulemanager.Triggers;
using Newtonsoft.Json;
using SQLite;

#endregion

namespace Ease.Bot.Model.Configs
{
	/// <summary>
	/// Config for videoo component.
	/// </summary>
	[Table(TABLE_NAME)]
	public class VideoConfig
	{
		public const string TABLE_NAME = "videos";

		[PrimaryKey]
		[NotNull]
		[JsonProperty(PropertyName = "id")]
        public int Id { get; set; }

		/// <summary>
		/// path to the video
		/// </summary>
		/// <value>The video.</value>
		[MaxLength(100)]
		[NotNull]
		[JsonProperty(PropertyName = "video")]
		public string Video { get; set; }

		[MaxLength(100)]
		[JsonProperty(PropertyName = "triggers_after_type")]
		public AvailableTriggers TriggersAfterType { get; set; }

		[MaxLength(100)]
		[JsonProperty(PropertyName = "triggers_after_data")]
		public string TriggersAfterData { get; set; }
	}
}
