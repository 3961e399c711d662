// Stands in for the framework's subscription details of a product.
using Newtonsoft.Json;

namespace SynaptikonFramework.Interfaces.Purchase
{
    /// <summary>
    /// The subscription period (e.g. 3 months) and the free trial (0: none).
    /// </summary>
    public class SubscriptionInformation
    {
        [JsonProperty("periodType")]
        public IntervalTypes PeriodType { get; set; }

        [JsonProperty("periodValue")]
        public int PeriodValue { get; set; }

        [JsonProperty("trialDuration")]
        public int TrialDuration { get; set; }

        [JsonProperty("trialPeriodType")]
        public IntervalTypes TrialPeriodType { get; set; }
    }
}
