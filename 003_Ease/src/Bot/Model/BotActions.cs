/*
 * Lists the actions a bot step can name. The EnumMember values are the JSON strings, which
 * TolerantEnumConverter reads. StoreAsText makes SQLite store the value as text rather than a
 * number.
 */
using SQLite;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using SynaptikonFramework.Util;
using System.Runtime.Serialization;

namespace Ease.Bot.Model
{
	[JsonConverter(typeof(TolerantEnumConverter))]
	[StoreAsText]
	public enum BotActions
	{
		/// <summary>
		/// unknown is first and has no EnumMember value, so it is the zero default of an unset
		/// field.
		/// </summary>
		unknown,
		[EnumMember(Value="botTalk")] botTalk,
		[EnumMember(Value = "keyboardInput")]
		keyboardInput,
		[EnumMember(Value = "choiseInput")]
		choiseInput,
		[EnumMember(Value = "playVideo")]
		playVideo,
		[EnumMember(Value = "finishOnBoarding")]
		finishOnBoarding,
		[EnumMember(Value = "register")]
		register,
		[EnumMember(Value = "showTrainingReminder")]
		showTrainingReminder
    }
}
