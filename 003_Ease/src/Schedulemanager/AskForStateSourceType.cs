/*
 * Names where a state question came from. The EnumMember values match the member names, and
 * Unknown has none.
 */
using System.Runtime.Serialization;

namespace Ease.Schedulemanager
{
	public enum AskForStateSourceType
	{
		Unknown,
		[EnumMember(Value="FromHelp")]  FromHelp,
        [EnumMember(Value="AfterSession")]  AfterSession,
		[EnumMember(Value="AfterAppStart")]  AfterAppStart,
		[EnumMember(Value="AfterSessionAudio")] AfterSessionAudio
    }
}
