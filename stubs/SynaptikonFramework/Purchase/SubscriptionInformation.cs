// Stands in for the framework's subscription details of a product.
using Newtonsoft.Json;

namespace SynaptikonFramework.Interfaces.Purchase
{
    /// <summary>
    /// The free trial (0: none) and the unit of its length.
    /// </summary>
    public class SubscriptionInformation
    {
        [JsonProperty("trialDuration")]
        public int TrialDuration { get; set; }

        [JsonProperty("trialPeriodType")]
        public IntervalTypes TrialPeriodType { get; set; }
    }
}
