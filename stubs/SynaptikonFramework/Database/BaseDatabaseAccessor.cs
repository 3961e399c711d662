// Stands in for the framework's base of the versioned stores.
using System;
using System.Threading.Tasks;
using SQLite;
using SynaptikonFramework.Interfaces.Database;
using SynaptikonFramework.Interfaces.DebugLog;

namespace SynaptikonFramework.Database
{
    /// <summary>
    /// A store whose tables are dropped, created and filled from its configuration in one
    /// transaction when they are missing or the stored version is older than the configuration's.
    /// </summary>
    public abstract class BaseDatabaseAccessor<T> : IDatabaseAccessor<T> where T : IVersioned
    {
        protected readonly IDatabase _connection;
        protected readonly ILogger _logger;

        protected BaseDatabaseAccessor(IDatabase connection, ILogger logger)
        {
            _connection = connection;
            _logger = logger;
        }

        public abstract string ConfigId { get; }

        protected abstract Task<bool> AllTablesExist();

        protected abstract void DropTansaction(SQLiteConnection tran, int oldVersion, int newVersion);

        protected abstract void CreateTansaction(SQLiteConnection tran, int oldVersion, int newVersion);

        protected abstract void InsertTansaction(SQLiteConnection tran, T config, int oldVersion, int newVersion);

        protected abstract Task<T> LoadConfig();

        public async Task UpgradeIfNeeded(IDatabaseVersionManager versionManager)
        {
            var config = await LoadConfig();
            if (config == null)
            {
                _logger.LogMessage(LogLevel.Error, ConfigId + ": no configuration, tables left as they are");
                return;
            }
            var oldVersion = await versionManager.GetCurrentConfigVersion(ConfigId);
            var newVersion = config.Version;
            // Only a newer version rebuilds: a store may hold a newer version than its bundled
            // configuration (a downloaded catalogue), and a rebuild drops unsynced rows.
            if (oldVersion >= newVersion && await AllTablesExist())
            {
                return;
            }
            await _connection.RunInTransactionAsync(tran =>
            {
                DropTansaction(tran, oldVersion, newVersion);
                CreateTansaction(tran, oldVersion, newVersion);
                InsertTansaction(tran, config, oldVersion, newVersion);
            });
            await versionManager.SetCurrentConfigVersion(ConfigId, newVersion);
            _logger.LogMessage(LogLevel.Info, ConfigId + ": tables built for version " + newVersion);
        }

        /// <summary>
        /// True only when every named table exists.
        /// </summary>
        protected async Task<bool> TableExists(params string[] tableNames)
        {
            foreach (var name in tableNames)
            {
                var count = await _connection.ExecuteScalarAsync<int>(
                    "SELECT count(*) FROM sqlite_master WHERE type = 'table' AND name = ?", name);
                if (count == 0)
                {
                    return false;
                }
            }
            return true;
        }
    }
}
