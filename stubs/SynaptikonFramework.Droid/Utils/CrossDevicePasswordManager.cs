// Stands in for the framework's credential keeper on Android (SynaptikonFramework.Droid.Utils), a store the host lacks.
using System.Threading.Tasks;
using SynaptikonFramework.Interfaces.Auth;

namespace SynaptikonFramework.Droid.Utils
{
    /// <summary>
    /// Nothing reads the credentials back, so storing keeps nothing.
    /// </summary>
    public class CrossDevicePasswordManager : ICrossDevicePasswordManager
    {
        public Task StoreCredentials(string email, string password)
        {
            return Task.CompletedTask;
        }
    }
}
