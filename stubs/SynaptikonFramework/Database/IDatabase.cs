// Stands in for the framework's database interface (SynaptikonFramework.Interfaces.Database).
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using SQLite;

namespace SynaptikonFramework.Interfaces.Database
{
    /// <summary>
    /// The app's one SQLite connection; the members are those of sqlite-net's SQLiteAsyncConnection.
    /// </summary>
    public interface IDatabase
    {
        AsyncTableQuery<T> Table<T>() where T : new();

        Task<CreateTableResult> CreateTableAsync<T>(CreateFlags createFlags = CreateFlags.None) where T : new();

        Task<int> InsertOrReplaceAsync(object obj);

        Task<List<T>> QueryAsync<T>(string query, params object[] args) where T : new();

        Task<T> ExecuteScalarAsync<T>(string query, params object[] args);

        Task<int> ExecuteAsync(string query, params object[] args);

        Task RunInTransactionAsync(Action<SQLiteConnection> action);
    }
}
