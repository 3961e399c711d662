// Stands in for the framework's attribution user-type store.
using System.IO;
using System.Reflection;
using System.Threading.Tasks;
using Newtonsoft.Json;
using SQLite;
using SynaptikonFramework.Database;
using SynaptikonFramework.Interfaces.Database;
using SynaptikonFramework.Interfaces.DebugLog;

namespace SynaptikonFramework.Xamarin.Database.Attribution
{
    /// <summary>
    /// Keeps the bundled configuration (the embedded resource configPath) in the table
    /// attribution_user_type.
    /// </summary>
    public class AttributionUserTypeConfigAccessor : BaseDatabaseAccessor<AttributionUserTypeConfig>, IAttributionUserTypeConfigAccessor
    {
        private readonly Assembly _parentAssembly;
        private readonly string _configPath;

        public AttributionUserTypeConfigAccessor(IDatabase connection, ILogger logger, Assembly parentAssembly, string configPath)
            : base(connection, logger)
        {
            _parentAssembly = parentAssembly;
            _configPath = configPath;
        }

        public override string ConfigId => "AttributionUserTypeConfig";

        protected override Task<bool> AllTablesExist()
        {
            return TableExists("attribution_user_type");
        }

        protected override void DropTansaction(SQLiteConnection tran, int oldVersion, int newVersion)
        {
            tran.DropTable<AttributionUserTypeEntry>();
        }

        protected override void CreateTansaction(SQLiteConnection tran, int oldVersion, int newVersion)
        {
            tran.CreateTable<AttributionUserTypeEntry>();
        }

        protected override void InsertTansaction(SQLiteConnection tran, AttributionUserTypeConfig config, int oldVersion, int newVersion)
        {
            foreach (var userType in config.UserTypes)
            {
                tran.InsertOrReplace(new AttributionUserTypeEntry { Network = userType.Key, UserType = userType.Value });
            }
        }

        protected override Task<AttributionUserTypeConfig> LoadConfig()
        {
            using (var stream = _parentAssembly.GetManifestResourceStream(_configPath))
            {
                if (stream == null)
                {
                    return Task.FromResult<AttributionUserTypeConfig>(null);
                }
                using (var reader = new StreamReader(stream))
                {
                    return Task.FromResult(JsonConvert.DeserializeObject<AttributionUserTypeConfig>(reader.ReadToEnd()));
                }
            }
        }
    }
}
