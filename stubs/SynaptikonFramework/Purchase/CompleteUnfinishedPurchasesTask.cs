// Stands in for the billing library's completion of interrupted purchases (no store: none is paid).
using System.Threading.Tasks;
using NNInAppPurchase.Database;
using SynaptikonFramework.Interfaces.DebugLog;
using SynaptikonFramework.Interfaces.User;

namespace NNInAppPurchase
{
    /// <summary>
    /// Asks the store about the current user's purchases that got no answer; the stand-in store
    /// has taken no payment, so each ends unpaid.
    /// </summary>
    public class CompleteUnfinishedPurchasesTask
    {
        private readonly IPurchasesDatabaseAccessor _purchases;
        private readonly IUserManager _userManager;
        private readonly ILogger _logger;

        public CompleteUnfinishedPurchasesTask(IPurchasesDatabaseAccessor purchases, IUserManager userManager, ILogger logger)
        {
            _purchases = purchases;
            _userManager = userManager;
            _logger = logger;
        }

        public async Task Run()
        {
            var userId = await _userManager.GetCurrntUserId();
            foreach (var purchase in await _purchases.GetPurchases(userId, PurchaseState.Pending))
            {
                purchase.State = PurchaseState.Unpaid;
                await _purchases.SavePurchase(purchase);
                _logger.LogMessage(LogLevel.Info, "Purchase " + purchase.TransactionId + " of " + purchase.ProductId + " ended unpaid");
            }
        }
    }
}
