// Stands in for the framework's database extensions.
using System.Collections.Generic;
using System.Threading.Tasks;
using SynaptikonFramework.Interfaces.Database;

namespace SynaptikonFramework.Database.Extensions
{
    public static class DatabaseExtensions
    {
        /// <summary>
        /// INSERT OR REPLACE of every row in one transaction; the rows' table key decides which
        /// rows are replaced (no sqlite-net primary key is needed).
        /// </summary>
        public static Task InsertOrUpdateAllAsync<T>(this IDatabase db, IEnumerable<T> rows)
        {
            return db.RunInTransactionAsync(tran =>
            {
                foreach (var row in rows)
                {
                    tran.InsertOrReplace(row);
                }
            });
        }
    }
}
