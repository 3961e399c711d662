// Stands in for the bridge library's campaign store.
using System.Collections.Generic;
using System.Threading.Tasks;
using SQLite;
using SynaptikonFramework.Database;
using SynaptikonFramework.Interfaces.Database;
using SynaptikonFramework.Interfaces.DebugLog;

namespace NNBridge.Database
{
    /// <summary>
    /// A campaign as the server sent it (type "survey" or "generic", its JSON).
    /// </summary>
    [Table("bridge_campaign")]
    public class BridgeCampaignTable
    {
        [Column("uid")]
        public int UserId { get; set; }

        [Column("campaign_id")]
        public int CampaignId { get; set; }

        [Column("type")]
        public string Type { get; set; }

        [Column("json")]
        public string Json { get; set; }
    }

    /// <summary>
    /// Keeps each user's last fetched campaigns.
    /// </summary>
    public class BridgeDatabaseAccessor : BaseDatabaseAccessor<IVersioned>, IVersioned
    {
        public BridgeDatabaseAccessor(IDatabase connection, ILogger logger) : base(connection, logger)
        {
        }

        public override string ConfigId => "Bridge";

        public int Version => 1;

        public Task ReplaceCampaigns(int userId, IEnumerable<BridgeCampaignTable> campaigns)
        {
            return _connection.RunInTransactionAsync(tran =>
            {
                tran.Execute("DELETE FROM bridge_campaign WHERE uid = ?", userId);
                foreach (var campaign in campaigns)
                {
                    tran.InsertOrReplace(campaign);
                }
            });
        }

        public Task<List<BridgeCampaignTable>> GetCampaigns(int userId)
        {
            return _connection.Table<BridgeCampaignTable>().Where(c => c.UserId == userId).ToListAsync();
        }

        protected override Task<bool> AllTablesExist()
        {
            return TableExists("bridge_campaign");
        }

        protected override void DropTansaction(SQLiteConnection tran, int oldVersion, int newVersion)
        {
            tran.DropTable<BridgeCampaignTable>();
        }

        protected override void CreateTansaction(SQLiteConnection tran, int oldVersion, int newVersion)
        {
            tran.Execute("CREATE TABLE IF NOT EXISTS bridge_campaign (uid integer NOT NULL, campaign_id integer NOT NULL, " +
                "type varchar NOT NULL, json varchar NOT NULL, PRIMARY KEY (uid, campaign_id));");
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
