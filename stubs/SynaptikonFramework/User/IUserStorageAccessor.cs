// Stands in for the framework's user store interface (SynaptikonFramework.Xamarin.User).
using System.Threading.Tasks;
using SynaptikonFramework.Interfaces.Database;
using SynaptikonFramework.Interfaces.User;

namespace SynaptikonFramework.Xamarin.User
{
    /// <summary>
    /// Keeps the users that signed in on this device and which of them is signed in now.
    /// </summary>
    public interface IUserStorageAccessor : IDatabaseAccessor<IVersioned>
    {
        /// <summary>
        /// Null when nobody is signed in.
        /// </summary>
        Task<IUser> GetCurrentUser();

        /// <summary>
        /// Stores the user's data and makes it the signed-in user.
        /// </summary>
        Task SetCurrentUser(IUser user);

        Task ClearCurrentUser();
    }
}
