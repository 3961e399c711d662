// Stands in for the framework's user manager (SynaptikonFramework.User).
using System.Threading.Tasks;
using SynaptikonFramework.Interfaces.User;
using SynaptikonFramework.Xamarin.User;

namespace SynaptikonFramework.User
{
    /// <summary>
    /// Answers from the user store, so a new start finds the user signed in before.
    /// </summary>
    public class UserManager : IUserManager
    {
        private readonly IUserStorageAccessor _userStorage;

        public UserManager(IUserStorageAccessor userStorage)
        {
            _userStorage = userStorage;
        }

        /// <summary>
        /// The id is always read from the store.
        /// </summary>
        public async Task<int> GetCurrntUserId(bool fromStore = true)
        {
            var user = await _userStorage.GetCurrentUser();
            return user?.Id ?? -1;
        }

        public Task<IUser> GetCurrentUserData()
        {
            return _userStorage.GetCurrentUser();
        }

        public async Task<bool> IsCurrentUserDebugUser()
        {
            var user = await _userStorage.GetCurrentUser();
            return user != null && user.Debug;
        }

        /// <summary>
        /// The server marks test accounts with the same debug flag.
        /// </summary>
        public Task<bool> IsCurrentUserNNTestUser()
        {
            return IsCurrentUserDebugUser();
        }
    }
}
