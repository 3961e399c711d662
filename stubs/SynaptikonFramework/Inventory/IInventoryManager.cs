// Stands in for the framework's inventory interface.
using System.Threading.Tasks;

namespace SynaptikonFramework.Interfaces.Inventory
{
    public interface IInventoryManager
    {
        /// <summary>
        /// Whether the current user has the status.
        /// </summary>
        Task<bool> IsUserHavingStatus(InventoryEnums.UserStatus status);
    }
}
