using System;
using System.Linq;
using Newtonsoft.Json;
using SQLite;
using SynaptikonFramework.Configuration;
using SynaptikonFramework.Interfaces.Database;
using SynaptikonFramework.Interfaces.DebugLog;

namespace Ease.Model
{
    public class EaseAppConfigDatabaseAccessor : AppConfigDatabaseAccessor
    {
        public EaseAppConfigDatabaseAccessor(IDatabase connection, ILogger logger, System.Reflection.Assembly parentAssembly, string configPath, string apiConfigPath) : base(connection, logger, parentAssembly, configPath, apiConfigPath)
        {
        }

        protected override LocalAppConfigJSON DeserializeObject(char[] buffer)
        {
            // Deserializes into the Ease subclass so the session keys declared there are read
            // along with the base configuration fields.
            return JsonConvert.DeserializeObject<EaseLocalAppConfigJSON>(new string(buffer));
        }

        public async System.Threading.Tasks.Task<SessionLength> GetSessionDefaultLength()
        {
            //look for the default session length in our database
            AppConfigEntry local = await this._connection.Table<AppConfigEntry>().Where(e => e.Key == "session_length_default").FirstOrDefaultAsync();
            //parse the string into an enum value if it's not null
            SessionLength val;
            //in the event of a failure on the parse operation of on the no entry exists case, just use hte medium length.
            if (!Enum.TryParse(local?.Value, out val)) val = SessionLength.session_length_medium;
            return val;
        }

        /// <summary>
        /// The enum member name is used directly as the lookup key, so member names must match the
        /// configuration keys exactly.
        /// </summary>
        public async System.Threading.Tasks.Task<int> GetSessionLength(EaseAppConfigDatabaseAccessor.SessionLength length)
        {
            string lengthString = length.ToString();

            //look for the session length in the database once we've parsed in the target length
            AppConfigEntry local = await this._connection.Table<AppConfigEntry>().Where(e => e.Key == lengthString).FirstOrDefaultAsync();

            //parse the value out and return it only if it isn't null, otherwise fall back to the default length.
            if (local != null) return int.Parse(local.Value);
            else return 10;
        }

        public async System.Threading.Tasks.Task<int> GetSessionDefaultInstructionLevel()
        {
            AppConfigEntry local = await this._connection.Table<AppConfigEntry>().Where(e => e.Key == "DefaultSessionInstructionLevel").FirstOrDefaultAsync();

            // Returns 50 when no entry exists; a malformed value throws rather than falling back.
            if (local != null) return int.Parse(local.Value);
            else return 50;
        }

        public async System.Threading.Tasks.Task<int> GetSessionInstructionLevelDelta()
        {
            AppConfigEntry local = await this._connection.Table<AppConfigEntry>().Where(e => e.Key == "SessionInstructionLevelDelta").FirstOrDefaultAsync();

            // Returns 10 when no entry exists; a malformed value throws rather than falling back.
            if (local != null) return int.Parse(local.Value);
            else return 10;
        }

        /// <summary>
        /// Member names double as database keys and JSON property names, so renaming one breaks
        /// lookups of stored values.
        /// </summary>
        [StoreAsText]
        public enum SessionLength
        {
            session_length_short,
            session_length_medium,
            session_length_long,
            session_length_longest
        }

        [StoreAsText]
        public enum GuidanceLevel
        {
            guidance_short,
            guidance_medium,
            guidance_long
        }
    }
}
