// Stands in for the framework's text and locale interfaces (SynaptikonFramework.Interfaces.Language, SynaptikonFramework.Xamarin.Utils); the platform implements them.
using System.Collections.Generic;

namespace SynaptikonFramework.Interfaces.Language
{
    public interface ILanguage
    {
        /// <summary>
        /// The app's text for the key.
        /// </summary>
        string GetString(string key);

        /// <summary>
        /// The text with each "{name}" replaced by its value.
        /// </summary>
        string GetString(string key, Dictionary<string, string> values);
    }
}

namespace SynaptikonFramework.Xamarin.Utils
{
    public interface ILocaleManager
    {
        /// <summary>
        /// Two-letter code of the content language, "de" by default.
        /// </summary>
        string GetLanguage();

        /// <summary>
        /// Switches the app to the language with the two-letter code.
        /// </summary>
        void SetLanguage(string languageCode);
    }
}
