/*
 * Defines the SQLite row and JSON shape for a register component's settings: a required integer
 * primary key plus an optional trigger type and its string data, each marked with a 100-character
 * limit.
 */
#region

using Ease.Schedulemanager.Triggers;
using Newtonsoft.Json;
using SQLite;

#endregion

namespace Ease.Bot.Model.Configs
{
	/// <summary>
	/// Config for register component.
	/// </summary>
	[Table(TABLE_NAME)]
	public class RegisterConfig
	{
		public const string TABLE_NAME = "registers";

		[PrimaryKey]
		[NotNull]
		[JsonProperty(PropertyName = "id")]
        public int Id { get; set; }

		[MaxLength(100)]
		[JsonProperty(PropertyName = "triggers_after_type")]
		public AvailableTriggers TriggersAfterType { get; set; }

		[MaxLength(100)]
		[JsonProperty(PropertyName = "triggers_after_data")]
		public string TriggersAfterData { get; set; }
	}
}
