// Stands in for the framework's app configuration storage interface.
namespace SynaptikonFramework.Xamarin.Configuration
{
    /// <summary>
    /// The store of the app's bundled configuration (AppConfigDatabaseAccessor).
    /// </summary>
    public interface IAppConfigStorage
    {
    }
}
