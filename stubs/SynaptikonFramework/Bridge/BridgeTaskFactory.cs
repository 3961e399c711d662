// Stands in for the bridge library's task factory.
using System;
using NNBridge.Database;
using NNBridge.ValueObjects;
using Newtonsoft.Json;
using SynaptikonFramework.Schedulemanager;

namespace NNBridge.Tasks
{
    /// <summary>
    /// Makes the task of a stored campaign: a survey or a generic message.
    /// </summary>
    public class BridgeTaskFactory<TView>
    {
        private readonly BridgeSurveyMessageTask<TView>.Factory _surveyFactory;
        private readonly GenericBridgeMessageTask<TView>.Factory _messageFactory;

        public BridgeTaskFactory(BridgeSurveyMessageTask<TView>.Factory surveyFactory, GenericBridgeMessageTask<TView>.Factory messageFactory)
        {
            _surveyFactory = surveyFactory;
            _messageFactory = messageFactory;
        }

        public GenericScheduledTask CreateTask(BridgeCampaignTable campaign)
        {
            switch (campaign.Type)
            {
                case "survey":
                    return _surveyFactory(JsonConvert.DeserializeObject<BridgeSurveyMessageAction<TView>>(campaign.Json), campaign.CampaignId);
                case "generic":
                    return _messageFactory(JsonConvert.DeserializeObject<GenericBridgeMessageAction<TView>>(campaign.Json), campaign.CampaignId);
                default:
                    throw new ArgumentException("unknown campaign type " + campaign.Type);
            }
        }
    }
}
