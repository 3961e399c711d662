// Stands in for the framework's enum helpers.
using System;
using System.Reflection;
using System.Runtime.Serialization;

namespace SynaptikonFramework.Util
{
    public static class EnumExtensions
    {
        /// <summary>
        /// The member's EnumMember value, else its name.
        /// </summary>
        public static string GetEnumMemberValue(this Enum value)
        {
            var field = value.GetType().GetField(value.ToString());
            return field?.GetCustomAttribute<EnumMemberAttribute>()?.Value ?? value.ToString();
        }
    }
}
