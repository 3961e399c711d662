// Stands in for the framework's key/value store.
using System.Threading.Tasks;
using SQLite;
using SynaptikonFramework.Interfaces.Database;
using SynaptikonFramework.Interfaces.DebugLog;

namespace SynaptikonFramework.Database.GenericData
{
    public class GenericDataDatabaseAccessor : BaseDatabaseAccessor<IVersioned>, IGenericDataAccessor, IVersioned
    {
        public GenericDataDatabaseAccessor(IDatabase connection, ILogger logger) : base(connection, logger)
        {
        }

        public override string ConfigId => "GenericData";

        public int Version => 1;

        public async Task<GenericDataTable> GetValueForKey(string key, int userId)
        {
            var row = await _connection.Table<GenericDataTable>().Where(r => r.UserId == userId && r.Key == key).FirstOrDefaultAsync();
            return row ?? new GenericDataTable(userId, key, GenericDataTable.NO_VALUE);
        }

        public Task SetValue(GenericDataTable row)
        {
            return _connection.InsertOrReplaceAsync(row);
        }

        protected override Task<bool> AllTablesExist()
        {
            return TableExists("generic_data");
        }

        protected override void DropTansaction(SQLiteConnection tran, int oldVersion, int newVersion)
        {
            tran.DropTable<GenericDataTable>();
        }

        protected override void CreateTansaction(SQLiteConnection tran, int oldVersion, int newVersion)
        {
            tran.Execute("CREATE TABLE IF NOT EXISTS generic_data (uid integer NOT NULL, key varchar NOT NULL, value varchar, PRIMARY KEY (uid, key));");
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
