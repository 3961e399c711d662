// Stands in for the framework's lenient enum JSON converter.
using System;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace SynaptikonFramework.Util
{
    /// <summary>
    /// Reads an enum from its EnumMember value or member name (any case) or from its number; an
    /// unknown value or null gives the member named "unknown" (any case), else the first member.
    /// Writes the EnumMember value or the name.
    /// </summary>
    public class TolerantEnumConverter : JsonConverter
    {
        public override bool CanConvert(Type objectType)
        {
            return (Nullable.GetUnderlyingType(objectType) ?? objectType).IsEnum;
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            var enumType = Nullable.GetUnderlyingType(objectType) ?? objectType;
            var fields = enumType.GetFields(BindingFlags.Public | BindingFlags.Static);
            if (reader.TokenType == JsonToken.Integer)
            {
                var number = Convert.ToInt64(reader.Value);
                var byNumber = fields.FirstOrDefault(f => Convert.ToInt64(f.GetValue(null)) == number);
                if (byNumber != null) return byNumber.GetValue(null);
            }
            else if (reader.TokenType == JsonToken.String)
            {
                var text = (string)reader.Value;
                var byName = fields.FirstOrDefault(f => string.Equals(NameOf(f), text, StringComparison.OrdinalIgnoreCase))
                    ?? fields.FirstOrDefault(f => string.Equals(f.Name, text, StringComparison.OrdinalIgnoreCase));
                if (byName != null) return byName.GetValue(null);
            }
            var fallback = fields.FirstOrDefault(f => string.Equals(f.Name, "unknown", StringComparison.OrdinalIgnoreCase)) ?? fields.First();
            return fallback.GetValue(null);
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            var field = value.GetType().GetField(value.ToString());
            writer.WriteValue(field != null ? NameOf(field) : value.ToString());
        }

        static string NameOf(FieldInfo field)
        {
            return field.GetCustomAttribute<EnumMemberAttribute>()?.Value ?? field.Name;
        }
    }
}
