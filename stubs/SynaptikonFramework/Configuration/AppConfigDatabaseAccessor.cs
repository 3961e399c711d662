// Stands in for the framework's app configuration store.
using System;
using System.IO;
using System.Reflection;
using System.Threading.Tasks;
using Newtonsoft.Json;
using SQLite;
using SynaptikonFramework.Database;
using SynaptikonFramework.Interfaces.Database;
using SynaptikonFramework.Interfaces.DebugLog;
using SynaptikonFramework.Xamarin.Configuration;

namespace SynaptikonFramework.Configuration
{
    /// <summary>
    /// Keeps the bundled app configuration (resource configPath) in the table app_config, one row
    /// per property of the configuration object, keyed by the property's name. Also gives the
    /// bundled API configuration (resource apiConfigPath).
    /// </summary>
    public class AppConfigDatabaseAccessor : BaseDatabaseAccessor<LocalAppConfigJSON>, IAppConfigStorage
    {
        public const string KEY_INSTALL_REFERRER = "install_referrer";
        public const string KEY_ADJUST_USER_TYPE = "adjust_user_type";
        public const string KEY_INSTALL_ADJUST_PARAMETERS = "install_adjust_parameters";

        private readonly Assembly _parentAssembly;
        private readonly string _configPath;
        private readonly string _apiConfigPath;

        public AppConfigDatabaseAccessor(IDatabase connection, ILogger logger, Assembly parentAssembly, string configPath, string apiConfigPath)
            : base(connection, logger)
        {
            _parentAssembly = parentAssembly;
            _configPath = configPath;
            _apiConfigPath = apiConfigPath;
        }

        public override string ConfigId => "AppConfiguration";

        protected virtual LocalAppConfigJSON DeserializeObject(char[] buffer)
        {
            return JsonConvert.DeserializeObject<LocalAppConfigJSON>(new string(buffer));
        }

        /// <summary>
        /// The text of the bundled API configuration, null when the resource is missing.
        /// </summary>
        public string GetApiConfiguration()
        {
            return ReadResource(_apiConfigPath);
        }

        public Task<string> GetInstallReferrer()
        {
            return GetValue(KEY_INSTALL_REFERRER);
        }

        public Task<string> GetAdjustUserType()
        {
            return GetValue(KEY_ADJUST_USER_TYPE);
        }

        public Task<string> GetInstallAdjustParameters()
        {
            return GetValue(KEY_INSTALL_ADJUST_PARAMETERS);
        }

        private async Task<string> GetValue(string key)
        {
            var entry = await _connection.Table<AppConfigEntry>().Where(e => e.Key == key).FirstOrDefaultAsync();
            return entry?.Value;
        }

        private string ReadResource(string name)
        {
            using (var stream = _parentAssembly.GetManifestResourceStream(name))
            {
                if (stream == null)
                {
                    return null;
                }
                using (var reader = new StreamReader(stream))
                {
                    return reader.ReadToEnd();
                }
            }
        }

        protected override Task<bool> AllTablesExist()
        {
            return TableExists("app_config");
        }

        protected override void DropTansaction(SQLiteConnection tran, int oldVersion, int newVersion)
        {
            tran.DropTable<AppConfigEntry>();
        }

        protected override void CreateTansaction(SQLiteConnection tran, int oldVersion, int newVersion)
        {
            tran.CreateTable<AppConfigEntry>();
        }

        protected override void InsertTansaction(SQLiteConnection tran, LocalAppConfigJSON config, int oldVersion, int newVersion)
        {
            foreach (var property in config.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                var value = property.GetValue(config);
                if (value != null)
                {
                    tran.InsertOrReplace(new AppConfigEntry { Key = property.Name, Value = value.ToString() });
                }
            }
        }

        protected override Task<LocalAppConfigJSON> LoadConfig()
        {
            try
            {
                var text = ReadResource(_configPath);
                return Task.FromResult(text == null ? null : DeserializeObject(text.ToCharArray()));
            }
            catch (Exception e)
            {
                _logger.LogMessage(LogLevel.Error, "read app configuration FAIL: " + e.Message);
                return Task.FromResult<LocalAppConfigJSON>(null);
            }
        }
    }
}
