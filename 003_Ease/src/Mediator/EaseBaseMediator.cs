using Ease.Interface;
using Ease.Model;
using GaltalinFramework.Interfaces.DebugLog;
using GaltalinFramework.Interfaces.System;
using GaltalinFramework.MVC;
using GaltalinFramework.Schedulemanager.Interfaces;
using GaltalinFramework.Xamarin.MVC;
using GaltalinFramework.Xamarin.Feedback;


namespace Ease.Mediator
{
    /// <summary>
    /// Common base for the app's mediators, fixing the view enumeration and action types.
    /// </summary>
    public abstract class EaseBaseMediator : BaseXamarinUIThreadSafeMediator<ViewEnumeration, EaseViewActions>
    {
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
