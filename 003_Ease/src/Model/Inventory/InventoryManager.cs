using System.Collections.Generic;
using System.Threading.Tasks;
using SynaptikonFramework.Interfaces.Inventory;
using SynaptikonFramework.Interfaces.User;

namespace Ease.Model.Inventory
{
    /// <summary>
    /// Answers from the statuses the server gives the signed-in user ("Free", "Premium",
    /// "Education"). Education content is open to premium users as well; "active" is any
    /// signed-in user.
    /// </summary>
    public class InventoryManager : IInventoryManager
    {
        private readonly IUserManager _userManager;

        public InventoryManager(IUserManager userManager)
        {
            _userManager = userManager;
        }

        public async Task<bool> IsUserHavingStatus(InventoryEnums.UserStatus status)
        {
            var user = await _userManager.GetCurrentUserData();
            var statuses = user?.Statuses ?? new List<string>();
            bool premium = statuses.Contains("Premium");
            switch (status)
            {
                case InventoryEnums.UserStatus.Premium:
                    return premium;
                case InventoryEnums.UserStatus.Education:
                    return premium || statuses.Contains("Education");
                case InventoryEnums.UserStatus.active:
                    return user != null;
                default:
                    return !premium;
            }
        }
    }
}
