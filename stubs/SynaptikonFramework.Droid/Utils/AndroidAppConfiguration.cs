// Stands in for the framework's app configuration on Android (SynaptikonFramework.Droid.Utils).
using Android.App;
using Android.Content.PM;
using SynaptikonFramework.Xamarin.Interfaces.Configuration;
using SynaptikonFramework.Xamarin.Utils;

namespace SynaptikonFramework.Droid.Utils
{
    /// <summary>
    /// The version code from the app's manifest, the language of the locale manager and the push token the
    /// push service was given.
    /// </summary>
    public class AndroidAppConfiguration : IXamarinAppConfiguration
    {
        private readonly ILocaleManager _localeManager;

        public AndroidAppConfiguration(ILocaleManager localeManager)
        {
            _localeManager = localeManager;
        }

        public int AppVersion => Application.Context.PackageManager.GetPackageInfo(Application.Context.PackageName, PackageInfoFlags.Activities).VersionCode;

        public string Language => _localeManager.GetLanguage();

        public string PushNotificationToken { get; set; }

        /// <summary>
        /// The host plays no sound, so its volume is never off and there is nothing to warn about.
        /// </summary>
        public void CheckVolume()
        {
        }
    }
}
