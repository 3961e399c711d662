#region

using Ease.Schedulemanager.Triggers;
using Newtonsoft.Json;
using SQLite;

#endregion

namespace Ease.Bot.Model.Configs
{
	/// <summary>
	/// Config for choise input component.
	/// </summary>
	[Table(TABLE_NAME)]
	public class ChoiseInputConfig
	{
		/// <summary>
		/// SQLite table name, also used by the Table attribute.
		/// </summary>
		public const string TABLE_NAME = "choise_inputs";

		/// <summary>
		/// Unlike the other bot configs, this Id has no PrimaryKey attribute.
		/// </summary>
		[NotNull]
		[JsonProperty(PropertyName = "id")]
        public int Id { get; set; }

		/// <summary>
		/// bot text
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
		/// choise input component has image what to be shown
		/// </summary>
		/// <value>The picture.</value>
		[MaxLength(100)]
		[JsonProperty(PropertyName = "picture")]
		public string Picture { get; set; }

		/// <summary>
		/// Weight of input
		/// </summary>
		/// <value>The weight.</value>
		[NotNull]
		[JsonProperty(PropertyName = "weight")]
		public int Weight { get; set; }

		/// <summary>
		/// Is input selected by default?
		/// </summary>
		/// <value><c>true</c> if selected; otherwise, <c>false</c>.</value>
		[NotNull]
		[JsonProperty(PropertyName = "selected")]
		public bool Selected { get; set; }

		/// <summary>
		/// Data what to save after input is selected by user
		/// </summary>
		/// <value>The data.</value>
		[NotNull]
		[JsonProperty(PropertyName = "data")]
		public string Data { get; set; }
	}
}
