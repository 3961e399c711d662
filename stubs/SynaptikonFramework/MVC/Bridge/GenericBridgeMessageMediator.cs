// Stand-in for the bridge library's message screen mediator (NNBridge.GenericMessage.Mediator).
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using NNBridge.ValueObjects;
using SynaptikonFramework.Interfaces.DebugLog;
using SynaptikonFramework.Interfaces.System;
using SynaptikonFramework.MVC;
using SynaptikonFramework.Schedulemanager.Interfaces;
using SynaptikonFramework.Xamarin.Feedback;
using SynaptikonFramework.Xamarin.MVC;

namespace NNBridge.GenericMessage.Mediator
{
    /// <summary>
    /// Shows the message campaign that the view was opened with (its extras); when the user takes the
    /// message's button, opens the view it names.
    /// </summary>
    public class GenericBridgeMessageMediator<TView> : BaseXamarinUIThreadSafeMediator<TView, object>
    {
        private GenericBridgeMessageVO _message;

        public GenericBridgeMessageMediator(IMVCView view, IViewManager<TView> viewManager, ILogger logger, IScheduledTasksManager scheduledTasksManager, IBaseAppState appState, IUIThreadDispatcher iUIThreadDispatcher, IUserFeedbackHelper userFeedbackHelper)
            : base(view, viewManager, logger, scheduledTasksManager, appState, iUIThreadDispatcher, userFeedbackHelper)
        {
        }

        protected override Task ViewStarted(Dictionary<string, string> viewExtraData)
        {
            _message = new GenericBridgeMessageVO(viewExtraData);
            UpdateView(_message);
            return Task.CompletedTask;
        }

        protected override async Task ProcessViewData(IViewValueObject data)
        {
            await base.ProcessViewData(data);

            object target;
            if (data is GenericBridgeMessageAcceptedVO && Enum.TryParse(typeof(TView), _message?.Call2Action, out target))
            {
                _viewManager.JumpToView((TView)target);
            }
        }
    }

    /// <summary>
    /// Sent by the view when the user takes the message's button.
    /// </summary>
    public class GenericBridgeMessageAcceptedVO : IViewValueObject
    {
    }
}
