/*
 * Builds, once, a dictionary of fallback remote configuration values: a static constructor fills a
 * private static dictionary, and the DefaultsIOS property exposes that same instance. Values mix a
 * boxed number with strings and JSON text, so a reader of a key must know whether to expect an int
 * or a string to parse. Keys come partly from RemoteConfigurationKeys and the ABTest enum, and
 * partly from string literals.
 */
using System.Collections.Generic;
using SynaptikonFramework.Xamarin.MVC.Model;
using static SynaptikonFramework.Xamarin.MVC.Model.ABTestManager;

namespace Ease.Model
{
    /// <summary>
    /// Not a static class, but every member is static, so an instance would carry no state.
    /// </summary>
    public class EaseRemotConfigurationDefaults
    {
        /// <summary>
        /// Filled in the static constructor below; it holds both iOS and Android product entries
        /// despite its name.
        /// </summary>
        private static readonly Dictionary<string, object> _DefaultsIOS = new Dictionary<string, object>();

        /// <summary>
        /// Returns the same dictionary instance on every read, typed as IDictionary, so a write
        /// through it changes the defaults every other reader sees.
        /// </summary>
        public static IDictionary<string, object> DefaultsIOS => _DefaultsIOS;

        /// <summary>
        /// The runtime runs this once, before DefaultsIOS is first read, so the dictionary is
        /// complete by the time any caller gets it.
        /// </summary>
        static EaseRemotConfigurationDefaults()
        {
            // The key is the enum member name produced by ToString, CheckoutPriceVariant, and its
            // default value is the string G.
            _DefaultsIOS[ABTest.CheckoutPriceVariant.ToString()] = "G";

            // Stored as a boxed int 3, not as a string, unlike the JSON entries below.
            _DefaultsIOS[RemoteConfigurationKeys.KEY_MINISESSION_DURATION] = 3;
            // JSON object with on_boarding_session_minutes 6 and debug_email_min_version 10031;
            // the second name matches the JsonProperty that PostLogin's Config reads, so parsing
            // this text there yields 10031 instead of that class's default 10020.
            _DefaultsIOS[RemoteConfigurationKeys.KEY_APP_CONFIG] = "{\"on_boarding_session_minutes\":6, \"debug_email_min_version\":10031}";
            // Navigation map as JSON: version 2 and variant A, then a list of source views whose
            // actions each name a target view and may add a transition, clearNavigationHistory and
            // extraData; Splash, for example, maps StartOnboarding to Welcome and LoggedIn to
            // SessionOverview, both clearing the history.
            _DefaultsIOS[RemoteConfigurationKeys.KEY_VIEW_MAPPING_CONFIG] = "{\"version\":2,\"variant\":\"A\",\"viewMapping\":[{\"sourceView\":\"Splash\",\"actions\":[{\"action\":\"StartOnboarding\",\"targetView\":\"Welcome\",\"transition\":\"Fade\",\"clearNavigationHistory\":true},{\"action\":\"SetNewPassword\",\"targetView\":\"PasswordRecovery\",\"transition\":\"Fade\",\"clearNavigationHistory\":true,\"extraData\":{\"setNewPassword\":\"true\"}},{\"action\":\"LoggedIn\",\"targetView\":\"SessionOverview\",\"transition\":\"Fade\",\"clearNavigationHistory\":true}]},{\"sourceView\":\"Welcome\",\"actions\":[{\"action\":\"Login\",\"targetView\":\"Login\",\"transition\":\"Fade\"},{\"action\":\"Register\",\"targetView\":\"OnBoardingQuestions\",\"transition\":\"Fade\"}]},{\"sourceView\":\"Login\",\"actions\":[{\"action\":\"TOS\",\"targetView\":\"TOS\"},{\"action\":\"PrivacyPolicy\",\"targetView\":\"PrivacyPolicy\"},{\"action\":\"LoggedIn\",\"targetView\":\"SessionOverview\",\"transition\":\"Fade\",\"clearNavigationHistory\":true}]},{\"sourceView\":\"Register\",\"actions\":[{\"action\":\"Continue\",\"targetView\":\"SessionOverview\",\"clearNavigationHistory\":true}]},{\"sourceView\":\"OnBoardingQuestions\",\"actions\":[{\"action\":\"Continue\",\"targetView\":\"Pesonalisation\",\"transition\":\"Fade\"}]},{\"sourceView\":\"TrainingOverview\",\"actions\":[{\"action\":\"StartSession\",\"targetView\":\"SessionDetailView\",\"Transition\":\"Fade\"},{\"action\":\"Checkout\",\"targetView\":\"Checkout\"}]},{\"sourceView\":\"TrainingDetailView\",\"actions\":[{\"action\":\"Checkout\",\"targetView\":\"Checkout\"},{\"action\":\"SwitchTraining\",\"targetView\":\"SessionOverview\"}]},{\"sourceView\":\"OnBoardingVideo\",\"actions\":[{\"action\":\"Continue\",\"targetView\":\"Register\"}]},{\"sourceView\":\"Account\",\"actions\":[{\"action\":\"LoggedOut\",\"targetView\":\"Welcome\",\"Transition\":\"Fade\",\"clearNavigationHistory\":true,\"extraData\":{\"videoFile\":\"welcome_loop.mp4\"}},{\"action\":\"TOS\",\"targetView\":\"TOS\"},{\"action\":\"Help\",\"targetView\":\"Help\"},{\"action\":\"Checkout\",\"targetView\":\"Checkout\"},{\"action\":\"About\",\"targetView\":\"About\"},{\"action\":\"PrivacyPolicy\",\"targetView\":\"PrivacyPolicy\"}]},{\"sourceView\":\"SessionOverview\",\"actions\":[{\"action\":\"StartSession\",\"targetView\":\"SessionDetailView\",\"Transition\":\"Fade\"},{\"action\":\"Checkout\",\"targetView\":\"Checkout\"}]}]}";

            // The product lists use literal keys rather than RemoteConfigurationKeys constants;
            // each is JSON with a products array whose items carry id, name, type, recommended,
            // discountPercentage, externalId and subscriptionDetails with periodType and
            // periodValue.
            _DefaultsIOS["productsIOS"] = "{\"products\":[{\"id\":2000,\"name\":\"3M Abo\",\"type\":3,\"recommended\":false,\"discountPercentage\":0,\"externalId\":\"nn.ease.sub.3m.100_itunes\",\"subscriptionDetails\":{\"periodType\":\"month\",\"periodValue\":3}},{\"id\":2004,\"name\":\"12M Abo\",\"type\":3,\"recommended\":true,\"discountPercentage\":20,\"externalId\":\"nn.ease.sub.12m.80_itunes\",\"subscriptionDetails\":{\"periodType\":\"year\",\"periodValue\":1}}]}";
            _DefaultsIOS["productsAndroid"] = "{ \"products\": [ { \"id\": 4, \"name\": \"3M Abo\", \"type\": 3, \"recommended\": false, \"discountPercentage\": 0, \"externalId\": \"nn.ease.sub.3m.100_gplay\", \"subscriptionDetails\": { \"periodType\": \"month\", \"periodValue\": 3 } }, { \"id\": 6, \"name\": \"12M Abo\", \"type\": 3, \"recommended\": true, \"discountPercentage\": 50, \"externalId\": \"nn.ease.sub.12m.50_gplay\", \"subscriptionDetails\": { \"periodType\": \"year\", \"periodValue\": 1 } } ] }";
            // Promoted list: two items, both marked recommended, one monthly with periodValue 1
            // and one yearly with periodValue 1.
            _DefaultsIOS["promotedProductsIOS"] ="{\"products\":[{\"id\":2008,\"name\":\"1M Abo\",\"type\":3,\"recommended\":true,\"discountPercentage\":50,\"externalId\":\"nn.ease.sub.1m.50_itunes\",\"subscriptionDetails\":{\"periodType\":\"month\",\"periodValue\":1}},{\"id\":2009,\"name\":\"12M Abo\",\"type\":3,\"recommended\":true,\"discountPercentage\":70,\"externalId\":\"nn.ease.sub.12m.30_itunes\",\"subscriptionDetails\":{\"periodType\":\"year\",\"periodValue\":1}}]}";
            _DefaultsIOS[RemoteConfigurationKeys.KEY_SESSIONOVERVIEW_BACKGROUNDANIMATION] = "{\"start_position\":0}";
        }
    }
}
