// Stands in for the bridge library's campaign content (NNBridge.ValueObjects), read from the campaigns' JSON.
using System.Collections.Generic;

namespace NNBridge.ValueObjects
{
    public enum BridgeSurveyRoleType
    {
        Free,
        Premium
    }

    /// <summary>
    /// When and to whom a campaign is shown.
    /// </summary>
    public class BridgeSurveyMessageDefaults<TView>
    {
        /// <summary>
        /// Minimum account age in days.
        /// </summary>
        public long TimeToUserCreation { get; set; }

        public int Times { get; set; }

        /// <summary>
        /// Minutes between the trigger and the message.
        /// </summary>
        public int Delay { get; set; }

        public int Priority { get; set; }

        /// <summary>
        /// Shown only while the server answers.
        /// </summary>
        public bool Online { get; set; }

        /// <summary>
        /// The roles shown to; null: all.
        /// </summary>
        public BridgeSurveyRoleType[] Role { get; set; }
    }

    /// <summary>
    /// A survey: per language code a "title" and "answer_1".."answer_n", optional follow-up
    /// questions per chosen answer, and a thank-you card.
    /// </summary>
    public class BridgeSurveyMessageAction<TView>
    {
        public string CampaignId { get; set; }

        public BridgeSurveyMessageDefaults<TView> Default { get; set; }

        public Dictionary<string, Dictionary<string, string>> Languages { get; set; }

        public BridgeSurveySecondary[] Secondary { get; set; }

        public bool RandomPrimary { get; set; }

        public bool RandomSecondary { get; set; }

        public bool ThankYouCard { get; set; }
    }

    /// <summary>
    /// The follow-up question asked after the answer PrimarySelection (e.g. "answer_3").
    /// </summary>
    public class BridgeSurveySecondary
    {
        public string PrimarySelection { get; set; }

        public Dictionary<string, Dictionary<string, string>> Languages { get; set; }
    }

    /// <summary>
    /// A message: per language code its content.
    /// </summary>
    public class GenericBridgeMessageAction<TView>
    {
        public BridgeSurveyMessageDefaults<TView> Default { get; set; }

        public Dictionary<string, GenericBridgeMessageVO> Message { get; set; }
    }
}
