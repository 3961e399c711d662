#region

using Ease.Schedulemanager.Triggers;
using Newtonsoft.Json;
using SQLite;

#endregion

namespace Ease.Bot.Model.Configs
{
	/// <summary>
	/// Config for keyboard input component.
	/// </summary>
	[Table(TABLE_NAME)]
	public class KeyboardInputConfig
	{
		/// <summary>
		/// SQLite table name, also used by the Table attribute.
		/// </summary>
		public const string TABLE_NAME = "keyboard_inputs";

		[PrimaryKey]
		[NotNull]
		[JsonProperty(PropertyName = "id")]
        public int Id { get; set; }

		/// <summary>
		/// Bot text what is supposed text to be written
		/// </summary>
		/// <value>The prompt.</value>
		[MaxLength(100)]
		[NotNull]
		[JsonProperty(PropertyName = "prompt")]
		public string Prompt { get; set; }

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
	}
}
