// Stands in for the framework's token store (NNAuthentication).
using System.Threading.Tasks;
using SQLite;
using SynaptikonFramework.Database;
using SynaptikonFramework.Interfaces.Auth;
using SynaptikonFramework.Interfaces.Database;
using SynaptikonFramework.Interfaces.DebugLog;

namespace NNAuthentication
{
    [Table("auth_tokens")]
    public class AuthTokenTable
    {
        [PrimaryKey, Column("uid")]
        public int UserId { get; set; }

        [Column("access_token")]
        public string AccessToken { get; set; }

        [Column("refresh_token")]
        public string RefreshToken { get; set; }
    }

    public class AuthDatabaseAccessor : BaseDatabaseAccessor<IVersioned>, IAuthStorage, IVersioned
    {
        public AuthDatabaseAccessor(IDatabase connection, ILogger logger) : base(connection, logger)
        {
        }

        public override string ConfigId => "Auth";

        public int Version => 1;

        public Task<AuthTokenTable> GetTokens(int userId)
        {
            return _connection.Table<AuthTokenTable>().Where(t => t.UserId == userId).FirstOrDefaultAsync();
        }

        public Task StoreTokens(int userId, string accessToken, string refreshToken)
        {
            return _connection.InsertOrReplaceAsync(new AuthTokenTable { UserId = userId, AccessToken = accessToken, RefreshToken = refreshToken });
        }

        public Task DeleteTokens(int userId)
        {
            return _connection.ExecuteAsync("DELETE FROM auth_tokens WHERE uid = ?", userId);
        }

        protected override Task<bool> AllTablesExist()
        {
            return TableExists("auth_tokens");
        }

        protected override void DropTansaction(SQLiteConnection tran, int oldVersion, int newVersion)
        {
            tran.DropTable<AuthTokenTable>();
        }

        protected override void CreateTansaction(SQLiteConnection tran, int oldVersion, int newVersion)
        {
            tran.CreateTable<AuthTokenTable>();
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
