/*
 * Holds one bridge message's display content, with a JSON name set for each property used by
 * Newtonsoft.Json. ImagePath has no JsonProperty attribute, so Newtonsoft serializes it under its
 * C# name "ImagePath".
 */
using System;
using Newtonsoft.Json;

namespace Ease.Schedulemanager.Voss
{
    public class BridgeMessageVO
    {
        [JsonProperty(PropertyName = "title")]
        public string Title { get; set; }

        [JsonProperty(PropertyName = "description")]
        public string Description { get; set; }

        [JsonProperty(PropertyName = "imageUrl")]
        public string ImageUrl { get; set; }

        [JsonProperty(PropertyName = "call2ActionText")]
        public string Call2ActionText { get; set; }

        [JsonProperty(PropertyName = "call2Action")]
        public string Call2Action { get; set; }

        [JsonProperty(PropertyName = "cancelable")]
        public Boolean Cancelable { get; set; }
        public string ImagePath { get; set; }
    }
}
