/*
 * Target type that Newtonsoft.Json fills from the Ease local config text, adding session length
 * and instruction level settings to LocalAppConfigJSON. Every value is held as a string, and
 * nothing is parsed here.
 */
using Newtonsoft.Json;
using SynaptikonFramework.Configuration;

namespace Ease.Model
{
    public class EaseLocalAppConfigJSON : LocalAppConfigJSON
    {
        public EaseLocalAppConfigJSON() : base()
        {

        }

        /// <summary>
        /// The four session_length_* names match the SessionLength enum members, whose ToString
        /// GetSessionLength uses as lookup keys.
        /// </summary>
        [JsonProperty(PropertyName = "session_length_short")]
        public string session_length_short { get; set; }

        [JsonProperty(PropertyName = "session_length_medium")]
        public string session_length_medium { get; set; }

        [JsonProperty(PropertyName = "session_length_long")]
        public string session_length_long { get; set; }

        [JsonProperty(PropertyName = "session_length_longest")]
        public string session_length_longest { get; set; }

        /// <summary>
        /// GetSessionDefaultLength looks up this same key and parses its value as a SessionLength
        /// member name, falling back to session_length_medium.
        /// </summary>
        [JsonProperty(PropertyName = "session_length_default")]
        public string session_length_default { get; set; }

        /// <summary>
        /// From here on, C# names differ from the JSON names, and Newtonsoft matches on
        /// PropertyName.
        /// </summary>
        [JsonProperty(PropertyName = "session_length_for_no_experience")]
        public string SessionLengthNoExperience { get; set; }

        [JsonProperty(PropertyName = "session_length_for_some_experience")]
        public string SessionLengthSomeExperience { get; set; }

        [JsonProperty(PropertyName = "session_length_for_good_experience")]
        public string SessionLengthGoodExperience { get; set; }

        [JsonProperty(PropertyName = "session_length_for_unknown_experience")]
        public string SessionLengthUnknownExperience { get; set; }

        [JsonProperty(PropertyName = "session_instruction_level_for_no_experience")]
        public string SessionInstructionLevelNoExperience { get; set; }

        [JsonProperty(PropertyName = "session_instruction_level_for_some_experience")]
        public string SessionInstructionLevelSomeExperience { get; set; }

        [JsonProperty(PropertyName = "session_instruction_level_for_good_experience")]
        public string SessionInstructionLevelGoodExperience { get; set; }

        [JsonProperty(PropertyName = "session_instruction_level_for_unknown_experience")]
        public string SessionInstructionLevelUnknownExperience { get; set; }

        /// <summary>
        /// The C# name equals the key GetSessionDefaultInstructionLevel queries, which falls back
        /// to 50.
        /// </summary>
        [JsonProperty(PropertyName = "session_instruction_level_default")]
        public string DefaultSessionInstructionLevel { get; set; }

        /// <summary>
        /// The C# name equals the key GetSessionInstructionLevelDelta queries (fallback 10); the
        /// JSON name must match exactly as written.
        /// </summary>
        [JsonProperty(PropertyName = "session_istruction_level_delta")]
        public string SessionInstructionLevelDelta { get; set; }
    }
}
