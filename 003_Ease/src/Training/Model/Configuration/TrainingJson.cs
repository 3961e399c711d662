/*
 * Root wrapper of the configuration response; the config sits under 'training_config'.
 */
using Newtonsoft.Json;

namespace Ease.Training.Model.Configuration
{
    public class TrainingJson
    {
        [JsonProperty(PropertyName = "training_config")]
        public TrainingConfig TrainingConfig { get; set; }
    }
}
