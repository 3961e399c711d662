// Stands in for the billing library's purchase store interface.
using System.Collections.Generic;
using System.Threading.Tasks;

namespace NNInAppPurchase.Database
{
    public interface IPurchasesDatabaseAccessor
    {
        Task SavePurchase(PurchaseTable purchase);

        Task<List<PurchaseTable>> GetPurchases(int userId, PurchaseState state);
    }
}
