using System.Runtime.Serialization;
using Newtonsoft.Json;
using SynaptikonFramework.Util;

namespace Ease.Model
{
    /// <summary>
    /// Unrecognised JSON action names fall back to Unknown, the first member.
    /// </summary>
    [JsonConverter(typeof(TolerantEnumConverter))]
    public enum EaseViewActions
    {
        [EnumMember(Value = "unknown")] Unknown,
        Continue,
        Cancel,
        Back,
        Skip,
        StartOnboarding,
        ContinueInOnBoarding,
        Login,
        Register,
        LoggedIn,
        LoggedOut,
        NotLoggedIn,
        ShowSettings,
        ShowAccount,
        StartSession,
        Error,

        Checkout,

        About,
        TOS,
        PrivacyPolicy,
        Help,
        SetNewPassword,

        Debug,

        SwitchTraining
    }

    /// <summary>
    /// Keys looked up in the remote configuration; a renamed value reads nothing unless the remote
    /// side changes too.
    /// </summary>
    public static class RemoteConfigurationKeys
    {
        /// <summary>
        /// Key of the remote configuration value holding the view <-> viewmodel mapping
        /// </summary>
        public const string KEY_VIEW_MAPPING_CONFIG = "view_mapping_config";

        /// <summary>
        /// Key of the remote configuration value holding the titled describing configuration options.
        /// </summary>
        public const string KEY_APP_CONFIG = "app_config";

        /// <summary>
        /// Key of the remote configuration controling the length of minisessions
        /// </summary>
        public const string KEY_MINISESSION_DURATION = "minisession_duration";

        public const string KEY_SESSIONOVERVIEW_BACKGROUNDANIMATION = "sessionoverview_backgroundanimation";
        public const string KEY_FREE_SESSIONS = "freesessions";
    }

    /// <summary>
    /// Members have implicit sequential values; inserting one in the middle shifts every later
    /// number.
    /// </summary>
    public enum ViewEnumeration
    {
        Splash,
        Welcome,
        OnBoardingVideo,
        Login,
        Register,
        PasswordRecovery,
        TOS,
        Help,
        PrivacyPolicy,
        About,
        SessionOverview,
        SessionDetailView,
        TrainingOverview,
        TrainingDetailView,
        VideoPlayer,
        Checkout,
        Account,
        Debug,
        Unknown,
        /// <summary>
        /// The member is spelled "Pesonalisation", and any reference by name must use that exact
        /// spelling.
        /// </summary>
        Pesonalisation,
        TrainingOverviewMiniSessions,
        TrainingOverviewVideos,
        OnBoardingQuestions,
        GenericBridgeMessage
    }
}
