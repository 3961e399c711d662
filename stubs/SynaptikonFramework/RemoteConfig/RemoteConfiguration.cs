// Stands in for the framework's remote configuration service, which cannot be had here: it serves the defaults it is given.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using SynaptikonFramework.Interfaces.RemoteConfig;

namespace SynaptikonFramework.RemoteConfig
{
    public class RemoteConfiguration : IRemoteConfiguration
    {
        private readonly Dictionary<string, object> _values;

        public RemoteConfiguration(IDictionary<string, object> defaults)
        {
            _values = new Dictionary<string, object>(defaults);
        }

        public Task<bool> PrepareGetValue(Action<bool> onFetched = null)
        {
            onFetched?.Invoke(true);
            return Task.FromResult(true);
        }

        public bool ActivateFetched()
        {
            return false;
        }

        public string GetString(string key)
        {
            object value;
            return _values.TryGetValue(key, out value) ? value?.ToString() : null;
        }

        public long GetLong(string key)
        {
            long number;
            return long.TryParse(GetString(key), out number) ? number : 0;
        }
    }
}
