// Stands in for the framework's database: sqlite-net's async connection on the app's data file.
using System;
using System.IO;
using SQLite;
using SynaptikonFramework.Interfaces.Database;

namespace SynaptikonFramework.Database
{
    public class Database : SQLiteAsyncConnection, IDatabase
    {
        public const string DefaultFileName = "ease.db3";

        /// <summary>
        /// A null path means ease.db3 in the user's personal folder.
        /// </summary>
        public Database(string databasePath = null)
            : base(databasePath ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), DefaultFileName))
        {
        }
    }
}
