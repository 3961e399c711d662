// Stands in for the framework's product interface.
namespace SynaptikonFramework.Interfaces.Purchase
{
    public interface IProduct
    {
        string Name { get; }

        /// <summary>
        /// The store's product id.
        /// </summary>
        string ExternalId { get; }

        /// <summary>
        /// Percent.
        /// </summary>
        int Discount { get; }

        bool HasFreeTrialPeriod { get; }

        SubscriptionInformation SubscriptionInformation { get; }
    }
}
