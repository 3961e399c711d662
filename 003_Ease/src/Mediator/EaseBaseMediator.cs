/*
 * Gives the app's mediators a common base that fixes the base mediator's view-identifier and
 * view-action type parameters to this app's own enumerations, so a subclass only has to pass its
 * collaborators through.
 */
using Ease.Interface;
using Ease.Model;
using SynaptikonFramework.Interfaces.DebugLog;
using SynaptikonFramework.Interfaces.System;
using SynaptikonFramework.MVC;
using SynaptikonFramework.Schedulemanager.Interfaces;
using SynaptikonFramework.Xamarin.MVC;
using SynaptikonFramework.Xamarin.Feedback;


namespace Ease.Mediator
{
    public abstract class EaseBaseMediator : BaseXamarinUIThreadSafeMediator<ViewEnumeration, EaseViewActions>
    {
        /// <summary>
        /// Adds no behaviour of its own; all seven collaborators go to the base constructor
        /// unchanged and in the same order.
        /// </summary>
        protected EaseBaseMediator(IMVCView view,
            IEaseViewManager viewManager,
            ILogger logger,
            IScheduledTasksManager scheduledTasksManager,
            IBaseAppState appState,
            IUIThreadDispatcher iUIThreadDispatcher,
            IUserFeedbackHelper userFeedbackHelperFactory)
            : base(view, viewManager, logger, scheduledTasksManager, appState, iUIThreadDispatcher, userFeedbackHelperFactory)
        {
        }

    }
}
