// Stands in for the framework's user store (SynaptikonFramework.User).
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using SQLite;
using SynaptikonFramework.Database;
using SynaptikonFramework.Interfaces.Database;
using SynaptikonFramework.Interfaces.DebugLog;
using SynaptikonFramework.Interfaces.User;
using SynaptikonFramework.Xamarin.User;

namespace SynaptikonFramework.User
{
    [Table("users")]
    public class UserTable : IUser
    {
        [PrimaryKey, Column("id")]
        public int Id { get; set; }

        [Column("name")]
        public string Name { get; set; }

        [Column("email")]
        public string Email { get; set; }

        [Column("created")]
        public long Created { get; set; }

        /// <summary>
        /// The statuses joined by commas.
        /// </summary>
        [Column("statuses")]
        public string StatusList { get; set; }

        [Ignore]
        public List<string> Statuses => (StatusList ?? "").Split(',').Where(s => s != "").ToList();

        [Column("debug")]
        public bool Debug { get; set; }

        [Column("current")]
        public bool Current { get; set; }
    }

    public class UserDatabaseAccessor : BaseDatabaseAccessor<IVersioned>, IUserStorageAccessor, IVersioned
    {
        public UserDatabaseAccessor(IDatabase connection, ILogger logger) : base(connection, logger)
        {
        }

        public override string ConfigId => "User";

        public int Version => 1;

        public async Task<IUser> GetCurrentUser()
        {
            return await _connection.Table<UserTable>().Where(u => u.Current).FirstOrDefaultAsync();
        }

        public Task SetCurrentUser(IUser user)
        {
            var row = new UserTable
            {
                Id = user.Id,
                Name = user.Name,
                Email = user.Email,
                Created = user.Created,
                StatusList = string.Join(",", user.Statuses ?? new List<string>()),
                Debug = user.Debug,
                Current = true
            };
            return _connection.RunInTransactionAsync(tran =>
            {
                tran.Execute("UPDATE users SET current = 0");
                tran.InsertOrReplace(row);
            });
        }

        public Task ClearCurrentUser()
        {
            return _connection.ExecuteAsync("UPDATE users SET current = 0");
        }

        protected override Task<bool> AllTablesExist()
        {
            return TableExists("users");
        }

        protected override void DropTansaction(SQLiteConnection tran, int oldVersion, int newVersion)
        {
            tran.DropTable<UserTable>();
        }

        protected override void CreateTansaction(SQLiteConnection tran, int oldVersion, int newVersion)
        {
            tran.CreateTable<UserTable>();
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
