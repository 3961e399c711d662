// Stands in for the framework's versioned store interface.
using System.Threading.Tasks;

namespace SynaptikonFramework.Interfaces.Database
{
    /// <summary>
    /// A store whose tables follow a versioned configuration. Covariant, so every store fits in
    /// one IDatabaseAccessor&lt;IVersioned&gt; list.
    /// </summary>
    public interface IDatabaseAccessor<out T> where T : IVersioned
    {
        /// <summary>
        /// Key under which the version manager keeps this store's version.
        /// </summary>
        string ConfigId { get; }

        /// <summary>
        /// Builds the tables when they are missing or the stored version is older than the
        /// configuration's, then records the new version.
        /// </summary>
        Task UpgradeIfNeeded(IDatabaseVersionManager versionManager);
    }
}
