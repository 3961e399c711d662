// Stands in for the framework's configuration version store.
using System.Threading.Tasks;
using SQLite;
using SynaptikonFramework.Interfaces.Database;

namespace SynaptikonFramework.Database
{
    /// <summary>
    /// Keeps one version per configuration id in the table db_versions.
    /// </summary>
    public class DatabaseVersionManager : IDatabaseVersionManager
    {
        private readonly IDatabase _connection;

        public DatabaseVersionManager(IDatabase connection)
        {
            _connection = connection;
        }

        public async Task<int> GetCurrentConfigVersion(string configId)
        {
            await _connection.CreateTableAsync<DatabaseVersionEntry>();
            var entry = await _connection.Table<DatabaseVersionEntry>().Where(e => e.ConfigId == configId).FirstOrDefaultAsync();
            return entry?.Version ?? 0;
        }

        public async Task SetCurrentConfigVersion(string configId, int version)
        {
            await _connection.CreateTableAsync<DatabaseVersionEntry>();
            await _connection.InsertOrReplaceAsync(new DatabaseVersionEntry { ConfigId = configId, Version = version });
        }
    }

    [Table("db_versions")]
    public class DatabaseVersionEntry
    {
        [PrimaryKey, Column("config_id")]
        public string ConfigId { get; set; }

        [Column("version")]
        public int Version { get; set; }
    }
}
