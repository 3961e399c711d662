/*
 * Describes the training configuration JSON: a version, a variant name and a list of trainings,
 * which a custom converter reads field by field from the 'trainings' array. The converter can only
 * read; writing this object back to JSON throws. Each training gets its id, type, description and
 * session ids from the JSON, while its extras are left empty.
 */
using System.Collections.Generic;
using System.Linq;
using Ease.Training.Model.Configuration.Configuration.Database;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SynaptikonFramework.Interfaces.Database;
using SynaptikonFramework.Util;

namespace Ease.Training.Model.Configuration
{
    public class TrainingConfig : IVersioned
    {
        public TrainingConfig() { }

        [JsonProperty(PropertyName = "version")]
        public int Version { get; set; }

        [JsonProperty(PropertyName = "variant")]
        public string Variant { get; set; }

        [JsonProperty(PropertyName = "trainings")]
        [JsonConverter(typeof(TrainingJsonConverter))]
        public List<TrainingTable> Trainings { get; set; }
    }

    public class TrainingJsonConverter : JsonConverter
    {
        public override bool CanConvert(System.Type objectType) => true;

        public override object ReadJson(JsonReader reader, System.Type objectType,
            object existingValue, JsonSerializer serializer)
        {
            // A 'trainings' value that is not an array, such as null or an object, yields a null
            // list instead of a parsed one.
            if (reader.TokenType != JsonToken.StartArray) return null;

            var trainingTokens = JArray.Load(reader);
            var trainings = new TrainingTable[trainingTokens.Count];
            for (var index = 0; index < trainingTokens.Count; index++)
            {
                var training = new TrainingTable();
                var trainingToken = trainingTokens[index];
                training.Id = trainingToken["id"].Value<int>();
                training.Type = trainingToken["type"].Value<int>();

	            // Each training needs either '_coursedescr', which takes priority, or
	            // 'description'.
	            training.Description = trainingToken["_coursedescr"] != null ? trainingToken["_coursedescr"].ToString() : trainingToken["description"].ToString();

                // Sessions are read only when 'sessions' is an array; otherwise the list stays the
                // empty one the constructor created.
                if (trainingToken["sessions"]?.Type == JTokenType.Array)
                {
                    var sessions = trainingToken["sessions"] as JArray;
                    var sessionIds = new int[sessions.Count];
                    for (var i = 0; i < sessions.Count; i++)
                    {
                        sessionIds[i] = sessions[i].Value<int>();
                    }
                    training.Sessions = sessionIds.ToList();
                }

                training.Extra = new Dictionary<string, string>();
                trainings[index] = training;
            }

            return trainings.ToList();
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            throw new System.NotImplementedException();
        }
    }
}
