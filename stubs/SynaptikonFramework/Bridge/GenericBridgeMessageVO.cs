// Stands in for the bridge library's message content, sent to the message view.
using System.Collections.Generic;
using Newtonsoft.Json;
using SynaptikonFramework.MVC;

namespace NNBridge.ValueObjects
{
    /// <summary>
    /// The content of a message in one language. It travels to the message view as the view's
    /// extra data (ToExtraData) and is rebuilt there from them.
    /// </summary>
    public class GenericBridgeMessageVO : IViewValueObject
    {
        [JsonProperty("campaignId")]
        public string CampaignId { get; set; }

        [JsonProperty("title")]
        public string Title { get; set; }

        [JsonProperty("description")]
        public string Description { get; set; }

        [JsonProperty("call2ActionText")]
        public string Call2ActionText { get; set; }

        /// <summary>
        /// The name of the view the button opens.
        /// </summary>
        [JsonProperty("call2Action")]
        public string Call2Action { get; set; }

        [JsonProperty("cancelable")]
        public bool Cancelable { get; set; }

        public GenericBridgeMessageVO()
        {
        }

        public GenericBridgeMessageVO(Dictionary<string, string> extraData)
        {
            JsonConvert.PopulateObject(JsonConvert.SerializeObject(extraData), this);
        }

        public Dictionary<string, string> ToExtraData()
        {
            return JsonConvert.DeserializeObject<Dictionary<string, string>>(JsonConvert.SerializeObject(this));
        }
    }
}
