// Stands in for the framework's credential keeper interface (SynaptikonFramework.Interfaces.Auth).
using System.Threading.Tasks;

namespace SynaptikonFramework.Interfaces.Auth
{
    /// <summary>
    /// Keeps the last signed-in e-mail and password where the platform shares them across devices.
    /// </summary>
    public interface ICrossDevicePasswordManager
    {
        Task StoreCredentials(string email, string password);
    }
}
