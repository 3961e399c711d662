// Stands in for the framework's texts and language on Android (SynaptikonFramework.Droid.Utils): the app's string resources.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Android.App;
using Android.Content.Res;
using Android.Host;
using SynaptikonFramework.Interfaces.Language;
using SynaptikonFramework.Xamarin.Utils;

namespace SynaptikonFramework.Droid.Utils
{
    /// <summary>
    /// A key is the name of a string resource (values-de for German); a key without one is returned as it is.
    /// </summary>
    public class AndroidLanguage : ILanguage
    {
        public string GetString(string key)
        {
            var resources = Application.Context.Resources;
            var id = resources.GetIdentifier(key, "string", Application.Context.PackageName);
            try
            {
                return id == 0 ? key : resources.GetString(id);
            }
            catch (Resources.NotFoundException)
            {
                return key;
            }
        }

        public string GetString(string key, Dictionary<string, string> values)
        {
            var text = GetString(key);
            foreach (var pair in values ?? new Dictionary<string, string>())
            {
                text = text.Replace("{" + pair.Key + "}", pair.Value);
            }
            return text;
        }
    }

    /// <summary>
    /// The language chosen in the app (kept in its files), else the device's when the app has it, else German.
    /// The chosen one is also the locale of the app's resources.
    /// </summary>
    public class LocaleManager : ILocaleManager
    {
        private static readonly string[] Languages = { "de", "en" };

        public LocaleManager()
        {
            var chosen = Chosen();
            if (chosen != null)
            {
                AndroidHost.Locale = chosen;
            }
        }

        private static string ChoiceFile => Path.Combine(Application.Context.FilesDir.AbsolutePath, "language");

        private static string Chosen() => File.Exists(ChoiceFile) ? File.ReadAllText(ChoiceFile).Trim() : null;

        public string GetLanguage()
        {
            // The host's locale is the device's; none set means the default resources, which are English.
            var device = AndroidHost.Locale ?? "en";
            return Chosen() ?? (Languages.Contains(device) ? device : "de");
        }

        public void SetLanguage(string languageCode)
        {
            File.WriteAllText(ChoiceFile, languageCode);
            AndroidHost.Locale = languageCode;
        }
    }
}
