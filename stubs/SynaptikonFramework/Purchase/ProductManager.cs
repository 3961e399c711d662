// Stands in for the billing library (NNInAppPurchase): products from remote config; no store, so no purchase is ever paid.
using System;
using System.Linq;
using System.Threading.Tasks;
using Newtonsoft.Json;
using NNInAppPurchase.Database;
using SynaptikonFramework.Interfaces.DebugLog;
using SynaptikonFramework.Interfaces.Purchase;
using SynaptikonFramework.Interfaces.RemoteConfig;
using SynaptikonFramework.Interfaces.User;
using SynaptikonFramework.Util;

namespace NNInAppPurchase
{
    public class ProductManager : IProductManager
    {
        public const string ANDROID_PRODUCTS_KEY = "productsAndroid";

        private readonly IRemoteConfiguration _remoteConfiguration;
        private readonly IPurchasesDatabaseAccessor _purchases;
        private readonly CompleteUnfinishedPurchasesTask _completeUnfinishedPurchases;
        private readonly IUserManager _userManager;
        private readonly ILogger _logger;

        public ProductManager(IRemoteConfiguration remoteConfiguration, IPurchasesDatabaseAccessor purchases,
            CompleteUnfinishedPurchasesTask completeUnfinishedPurchases, IUserManager userManager, ILogger logger)
        {
            _remoteConfiguration = remoteConfiguration;
            _purchases = purchases;
            _completeUnfinishedPurchases = completeUnfinishedPurchases;
            _userManager = userManager;
            _logger = logger;
        }

        public IProduct PromotedProductSelected { get; private set; }

        public event Action<IProduct> PromotedProductChosen;

        /// <summary>
        /// The store's callback when a promotion picks a product (tests call it: there is no store).
        /// </summary>
        public void SelectPromotedProduct(IProduct product)
        {
            PromotedProductSelected = product;
            PromotedProductChosen?.Invoke(product);
        }

        public void ClearPromotedProducts()
        {
            PromotedProductSelected = null;
        }

        public void GetProductsInfo(Action<IProduct[]> onSuccess, Action<ProductError> onFail, string productListKey)
        {
            IProduct[] products;
            try
            {
                var json = _remoteConfiguration.GetString(string.IsNullOrEmpty(productListKey) ? ANDROID_PRODUCTS_KEY : productListKey);
                products = JsonConvert.DeserializeObject<ProductList>(json).Products.ToArray<IProduct>();
            }
            catch (Exception e)
            {
                _logger.LogMessage(LogLevel.Error, "No product list: " + e.Message);
                onFail?.Invoke(ProductError.ProductsNotAvailable);
                return;
            }
            onSuccess?.Invoke(products);
        }

        /// <summary>
        /// Records the purchase and hands it to the store, which answers that it was not paid.
        /// </summary>
        public async Task PurchaseProduct(IProduct product, Action<IProduct> onSuccess, Action<ProductError> onFail)
        {
            var purchase = new PurchaseTable
            {
                TransactionId = Guid.NewGuid().ToString(),
                UserId = await _userManager.GetCurrntUserId(),
                ProductId = product.ExternalId,
                State = PurchaseState.Pending,
                Timestamp = TimestampUtil.NowUnixTimestamp()
            };
            await _purchases.SavePurchase(purchase);
            purchase.State = PurchaseState.Unpaid;
            await _purchases.SavePurchase(purchase);
            _logger.LogMessage(LogLevel.Info, "Purchase of " + product.ExternalId + " not paid");
            onFail?.Invoke(ProductError.NotPaid);
        }

        public async Task<IProduct[]> RestorePurchases()
        {
            await _completeUnfinishedPurchases.Run();
            return new IProduct[0];
        }

        private class ProductList
        {
            [JsonProperty("products")]
            public Product[] Products { get; set; }
        }
    }
}
