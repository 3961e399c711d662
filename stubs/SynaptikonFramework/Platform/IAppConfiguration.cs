// Stands in for the framework's app configuration interfaces (SynaptikonFramework.Interfaces.Configuration, SynaptikonFramework.Xamarin.Interfaces.Configuration); the platform implements them.
namespace SynaptikonFramework.Interfaces.Configuration
{
    public interface IAppConfiguration
    {
        /// <summary>
        /// Warns the user when the device's media volume is off.
        /// </summary>
        void CheckVolume();
    }
}

namespace SynaptikonFramework.Xamarin.Interfaces.Configuration
{
    public interface IXamarinAppConfiguration : SynaptikonFramework.Interfaces.Configuration.IAppConfiguration
    {
        /// <summary>
        /// The app's version code, e.g. 10031.
        /// </summary>
        int AppVersion { get; }

        /// <summary>
        /// Two-letter code of the app's language.
        /// </summary>
        string Language { get; }

        string PushNotificationToken { get; }
    }
}
