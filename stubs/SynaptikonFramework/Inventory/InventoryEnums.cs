// Stands in for the framework's inventory enums.
namespace SynaptikonFramework.Interfaces.Inventory
{
    public class InventoryEnums
    {
        public enum UserStatus
        {
            Free,
            Premium,
            Education,
            /// <summary>
            /// A signed-in user's account.
            /// </summary>
            active,
            USER_STATUS_PREMIUM = Premium
        }
    }
}
