// Stands in for the billing library's product: an entry of the remote-config product list.
using Newtonsoft.Json;
using SynaptikonFramework.Interfaces.Purchase;

namespace NNInAppPurchase
{
    public class Product : IProduct
    {
        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("externalId")]
        public string ExternalId { get; set; }

        [JsonProperty("discountPercentage")]
        public int Discount { get; set; }

        [JsonProperty("subscriptionDetails")]
        public SubscriptionInformation SubscriptionInformation { get; set; }

        [JsonIgnore]
        public bool HasFreeTrialPeriod => SubscriptionInformation?.TrialDuration > 0;
    }
}
