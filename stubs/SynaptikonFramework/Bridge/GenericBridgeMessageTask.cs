// Stands in for the bridge library's message task.
using System.Linq;
using NNBridge.ValueObjects;
using SynaptikonFramework.Interfaces.DebugLog;
using SynaptikonFramework.Interfaces.Language;
using SynaptikonFramework.Interfaces.User;
using SynaptikonFramework.MVC;
using SynaptikonFramework.Schedulemanager;
using SynaptikonFramework.Schedulemanager.Enums;
using SynaptikonFramework.Schedulemanager.Interfaces;
using SynaptikonFramework.Schedulemanager.Triggers;

namespace NNBridge.Tasks
{
    /// <summary>
    /// Opens the message view with a message campaign's content (as the view's extra data) on a
    /// view change, `Delay` minutes later, at most `Times` times per user.
    /// </summary>
    public class GenericBridgeMessageTask<TView> : GenericScheduledTask
    {
        public delegate GenericBridgeMessageTask<TView> Factory(GenericBridgeMessageAction<TView> action, int id);

        private readonly ILanguage _language;
        private readonly IViewManager<TView> _viewManager;
        private readonly TView _targetView;

        public GenericBridgeMessageTask(ILogger logger, IScheduledTasksManagerStorage managerStorage, IUserManager userManager,
            ILanguage language, IViewManager<TView> viewManager, GenericBridgeMessageAction<TView> action, TView targetView, int id)
            : base(logger, managerStorage, userManager, ScheduledTaskMode.Persistent, action.Default.Times, action.Default.Delay * 60,
                  new IScheduleTaskTrigger[0], action, priority: action.Default.Priority, campaignId: id)
        {
            _language = language;
            _viewManager = viewManager;
            _targetView = targetView;
        }

        protected override bool IsTriggeredBy(IScheduleTaskTrigger value)
        {
            return value is ViewChangedTrigger<TView>;
        }

        public override void Run()
        {
            base.Run();
            var messages = ((GenericBridgeMessageAction<TView>)_data).Message;
            var language = _language.GetString("language_code");
            var message = language != null && messages.TryGetValue(language, out var localized) ? localized : messages.Values.First();
            message.CampaignId = CampaignId.ToString();
            _viewManager.JumpToView(_targetView, ViewMangerTansition.FadingScaleTransition, message.ToExtraData());
        }
    }
}
