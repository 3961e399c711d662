// Stands in for the framework's product interface.
namespace SynaptikonFramework.Interfaces.Purchase
{
    public interface IProduct
    {
        int Id { get; }

        string Name { get; }

        /// <summary>
        /// The store's product id.
        /// </summary>
        string ExternalId { get; }

        bool Recommended { get; }

        /// <summary>
        /// Percent.
        /// </summary>
        int Discount { get; }

        bool HasFreeTrialPeriod { get; }

        SubscriptionInformation SubscriptionInformation { get; }
    }
}
