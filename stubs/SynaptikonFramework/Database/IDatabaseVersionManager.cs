// Stands in for the framework's configuration version store interface.
using System.Threading.Tasks;

namespace SynaptikonFramework.Interfaces.Database
{
    public interface IDatabaseVersionManager
    {
        /// <summary>
        /// 0 when nothing is stored for the id.
        /// </summary>
        Task<int> GetCurrentConfigVersion(string configId);

        Task SetCurrentConfigVersion(string configId, int version);
    }
}
