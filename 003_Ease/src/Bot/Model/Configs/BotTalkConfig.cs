#region

using Ease.Schedulemanager.Triggers;
using Newtonsoft.Json;
using SQLite;

#endregion

namespace Ease.Bot.Model.Configs
{
	/// <summary>
	/// Config for Bot Talk component
	/// </summary>
	[Table(TABLE_NAME)]
	public class BotTalkConfig
	{
		/// <summary>
		/// SQLite table name, also used by the Table attribute.
		/// </summary>
		public const string TABLE_NAME = "bot_talks";

		/// <summary>
		/// Database identification
		/// </summary>
		/// <value>The identifier.</value>
		[PrimaryKey]
	    [NotNull]
	    [JsonProperty(PropertyName = "id")]
        public int Id { get; set; }

		/// <summary>
		/// What bot should say
		/// </summary>
		/// <value>The text.</value>
		[MaxLength(100)]
		[NotNull]
		[JsonProperty(PropertyName = "text")]
		public string Text { get; set; }

		/// <summary>
		/// Stored through SQLite-net as the enum's value. MaxLength does not limit it.
		/// </summary>
		[MaxLength(100)]
		[JsonProperty(PropertyName = "triggers_after_type")]
		public AvailableTriggers TriggersAfterType { get; set; }

		/// <summary>
		/// Extra data for the trigger chosen by TriggersAfterType.
		/// </summary>
		[MaxLength(100)]
		[JsonProperty(PropertyName = "triggers_after_data")]
		public string TriggersAfterData { get; set; }

		/// <summary>
		/// Does show finish trigger instantly
		/// </summary>
		/// <value><c>true</c> if finish trigger instantly; otherwise, <c>false</c>.</value>
		[NotNull]
		[JsonProperty(PropertyName = "instant_finish_trigger")]
		public bool InstatFinishTrigger { get; set; }
	}
}
