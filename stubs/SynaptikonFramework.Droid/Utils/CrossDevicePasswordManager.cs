// Stands in for the framework's credential keeper on Android (SynaptikonFramework.Droid.Utils), a store the host lacks.
using System.Threading.Tasks;
using SynaptikonFramework.Interfaces.Auth;

namespace SynaptikonFramework.Droid.Utils
{
    /// <summary>
    /// Keeps the last credentials while the app runs.
    /// </summary>
    public class CrossDevicePasswordManager : ICrossDevicePasswordManager
    {
        private string[] _credentials;

        public Task StoreCredentials(string email, string password)
        {
            _credentials = new[] { email, password };
            return Task.CompletedTask;
        }

        public Task<string[]> GetCredentials()
        {
            return Task.FromResult(_credentials);
        }
    }
}
