// Stands in for the billing library's purchase store.
using System.Collections.Generic;
using System.Threading.Tasks;
using SQLite;
using SynaptikonFramework.Database;
using SynaptikonFramework.Interfaces.Database;
using SynaptikonFramework.Interfaces.DebugLog;

namespace NNInAppPurchase.Database
{
    public class PurchasesDatabaseAccessor : BaseDatabaseAccessor<IVersioned>, IPurchasesDatabaseAccessor, IVersioned
    {
        public PurchasesDatabaseAccessor(IDatabase connection, ILogger logger) : base(connection, logger)
        {
        }

        public override string ConfigId => "Purchases";

        public int Version => 1;

        public Task SavePurchase(PurchaseTable purchase)
        {
            return _connection.InsertOrReplaceAsync(purchase);
        }

        public Task<List<PurchaseTable>> GetPurchases(int userId, PurchaseState state)
        {
            return _connection.Table<PurchaseTable>().Where(p => p.UserId == userId && p.State == state).ToListAsync();
        }

        protected override Task<bool> AllTablesExist()
        {
            return TableExists("purchases");
        }

        protected override void DropTansaction(SQLiteConnection tran, int oldVersion, int newVersion)
        {
            tran.DropTable<PurchaseTable>();
        }

        protected override void CreateTansaction(SQLiteConnection tran, int oldVersion, int newVersion)
        {
            tran.CreateTable<PurchaseTable>();
        }

        protected override void InsertTansaction(SQLiteConnection tran, IVersioned config, int oldVersion, int newVersion)
        {
        }

        protected override Task<IVersioned> LoadConfig()
        {
            return Task.FromResult<IVersioned>(this);
        }
    }
}
