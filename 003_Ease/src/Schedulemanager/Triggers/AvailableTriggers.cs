/*
 * Lists the trigger kinds. JSON names come from the EnumMember values and are read by
 * TolerantEnumConverter; StoreAsText makes SQLite store them as text.
 */
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using SynaptikonFramework.Util;
using SQLite;

namespace Ease.Schedulemanager.Triggers
{
	[JsonConverter(typeof(TolerantEnumConverter))]
	[StoreAsText]
	public enum AvailableTriggers
	{
		/// <summary>
		/// unknown is zero and has no EnumMember value, so it is the default of an unset field.
		/// </summary>
		unknown,
		[EnumMember(Value="noTrigger")] noTrigger,
		[EnumMember(Value = "onboardingTrigger")]
		onboardingTrigger,
		[EnumMember(Value = "sessionCompleteTrigger")]
		sessionCompleteTrigger,
		[EnumMember(Value = "viewChangedTrigger")]
		viewChangedTrigger,
		[EnumMember(Value = "genericTrigger")]
		genericTrigger,
		[EnumMember(Value = "askForSkipExtraSessionReminderTrigger")]
		askForSkipExtraSessionReminderTrigger,
	}
}
