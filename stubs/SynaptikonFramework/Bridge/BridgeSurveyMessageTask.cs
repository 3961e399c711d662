// Stands in for the bridge library's survey task.
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NNBridge.ValueObjects;
using SynaptikonFramework.Interfaces.Configuration;
using SynaptikonFramework.Interfaces.DebugLog;
using SynaptikonFramework.Interfaces.Inventory;
using SynaptikonFramework.Interfaces.Language;
using SynaptikonFramework.Interfaces.User;
using SynaptikonFramework.MVC;
using SynaptikonFramework.Schedulemanager;
using SynaptikonFramework.Schedulemanager.Enums;
using SynaptikonFramework.Schedulemanager.Interfaces;
using SynaptikonFramework.Schedulemanager.Triggers;
using SynaptikonFramework.Xamarin.Interfaces.RestApi;

namespace NNBridge.Tasks
{
    /// <summary>
    /// Shows a survey campaign on a view change, `Delay` minutes later, at most `Times` times per
    /// user, when EvaluateTriggerConditions allows it. The view posts the answer through
    /// BridgeManager.SendSurveyAnswer.
    /// </summary>
    public class BridgeSurveyMessageTask<TView> : GenericScheduledTask
    {
        public delegate BridgeSurveyMessageTask<TView> Factory(BridgeSurveyMessageAction<TView> action, int id);

        protected readonly IRestAPIManager _restAPIManager;
        protected readonly IInventoryManager _inventoryManager;
        protected readonly ILanguage _language;
        protected readonly IViewManager<TView> _viewManager;

        public BridgeSurveyMessageTask(ILogger logger, IScheduledTasksManagerStorage managerStorage, IUserManager userManager,
            IRestAPIManager restAPIManager, ILanguage language, IViewManager<TView> viewManager, BridgeSurveyMessageAction<TView> action,
            IAppConfiguration appConfiguration, BridgeManager<TView> bridgeManager, IInventoryManager inventoryManager, int id)
            : base(logger, managerStorage, userManager, ScheduledTaskMode.Persistent, action.Default.Times, action.Default.Delay * 60,
                  new IScheduleTaskTrigger[0], action, priority: action.Default.Priority, campaignId: id)
        {
            _restAPIManager = restAPIManager;
            _inventoryManager = inventoryManager;
            _language = language;
            _viewManager = viewManager;
        }

        protected BridgeSurveyMessageAction<TView> Action => (BridgeSurveyMessageAction<TView>)_data;

        protected override bool IsTriggeredBy(IScheduleTaskTrigger value)
        {
            return value is ViewChangedTrigger<TView>;
        }

        public override async Task<bool> AsyncEvaluateTrigger(IScheduleTaskTrigger value)
        {
            return await base.AsyncEvaluateTrigger(value) && await EvaluateTriggerConditions();
        }

        protected virtual Task<bool> EvaluateTriggerConditions()
        {
            return Task.FromResult(true);
        }

        public override void Run()
        {
            base.Run();
            var language = _language.GetString("language_code");
            var secondaries = Action.Secondary?
                .Where(s => s.Languages != null && s.Languages.Count > 0)
                .ToDictionary(s => s.PrimarySelection, s => Localized(s.Languages, language));
            _viewManager.ShowBridgeSurvey(Action.CampaignId, Localized(Action.Languages, language), secondaries,
                Action.RandomPrimary, Action.RandomSecondary, Action.ThankYouCard);
        }

        /// <summary>
        /// The texts in the language, else the first language's.
        /// </summary>
        private static Dictionary<string, string> Localized(Dictionary<string, Dictionary<string, string>> languages, string language)
        {
            return language != null && languages.TryGetValue(language, out var texts) ? texts : languages.Values.First();
        }
    }
}
