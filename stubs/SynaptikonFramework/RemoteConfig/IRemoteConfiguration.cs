// Stands in for the framework's remote configuration interface (SynaptikonFramework.Interfaces.RemoteConfig).
using System;
using System.Threading.Tasks;

namespace SynaptikonFramework.Interfaces.RemoteConfig
{
    public interface IRemoteConfiguration
    {
        /// <summary>
        /// Readies the values; true when they can be read. onFetched is always called with the
        /// same result.
        /// </summary>
        Task<bool> PrepareGetValue(Action<bool> onFetched = null);

        /// <summary>
        /// Makes fetched values the active ones; false when nothing new was fetched.
        /// </summary>
        bool ActivateFetched();

        /// <summary>
        /// Null when the key has no value.
        /// </summary>
        string GetString(string key);

        /// <summary>
        /// 0 when the key has no number.
        /// </summary>
        long GetLong(string key);
    }
}
