// Stands in for the framework's period units.
using System.Runtime.Serialization;

namespace SynaptikonFramework.Interfaces.Purchase
{
    public enum IntervalTypes
    {
        [EnumMember(Value = "day")] day,
        [EnumMember(Value = "week")] week,
        [EnumMember(Value = "month")] month,
        [EnumMember(Value = "year")] year
    }
}
