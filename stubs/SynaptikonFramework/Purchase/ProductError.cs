// Stands in for the framework's purchase errors.
namespace SynaptikonFramework.Interfaces.Purchase
{
    public enum ProductError
    {
        ProductsNotAvailable,
        /// <summary>
        /// The store did not take the payment.
        /// </summary>
        NotPaid
    }
}
