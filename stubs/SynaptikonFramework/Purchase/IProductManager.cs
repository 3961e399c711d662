// Stands in for the framework's product manager interface (the billing side).
using System;
using System.Threading.Tasks;

namespace SynaptikonFramework.Interfaces.Purchase
{
    public interface IProductManager
    {
        /// <summary>
        /// The product a store promotion selected, or null.
        /// </summary>
        IProduct PromotedProductSelected { get; }

        /// <summary>
        /// The store picked a promoted product (PromotedProductSelected holds it).
        /// </summary>
        event Action<IProduct> PromotedProductChosen;

        void ClearPromotedProducts();

        /// <summary>
        /// Loads the products of the remote-config product list named by the key (empty: the
        /// platform's list).
        /// </summary>
        void GetProductsInfo(Action<IProduct[]> onSuccess, Action<ProductError> onFail, string productListKey);

        /// <summary>
        /// Buys the product; onSuccess gets it once paid, onFail gets the error otherwise.
        /// </summary>
        Task PurchaseProduct(IProduct product, Action<IProduct> onSuccess, Action<ProductError> onFail);

        /// <summary>
        /// The products bought earlier that the store still grants.
        /// </summary>
        Task<IProduct[]> RestorePurchases();
    }
}
