// Stands in for the framework's user manager interface (SynaptikonFramework.Interfaces.User).
using System.Threading.Tasks;

namespace SynaptikonFramework.Interfaces.User
{
    public interface IUserManager
    {
        /// <summary>
        /// The signed-in user's id, -1 when nobody is signed in.
        /// </summary>
        Task<int> GetCurrntUserId(bool fromStore = true);

        /// <summary>
        /// Null when nobody is signed in.
        /// </summary>
        Task<IUser> GetCurrentUserData();

        Task<bool> IsCurrentUserDebugUser();

        Task<bool> IsCurrentUserNNTestUser();
    }
}
