// Stands in for the framework's native system info interface (SynaptikonFramework.Interfaces.System); the platform implements it.
namespace SynaptikonFramework.Interfaces.System
{
    /// <summary>
    /// Facts about the device the platform gives the shared code; the app uses none yet.
    /// </summary>
    public interface INativeSystemInfo
    {
    }
}
