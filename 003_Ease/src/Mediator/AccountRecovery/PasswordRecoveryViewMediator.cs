/*
 * Recovery-screen mediator for this app: it hands all of its dependencies to the generic base
 * password-recovery mediator and keeps only the view manager for its own use. When the base
 * reports that authorization is complete, it continues with the shared post-authorization routine
 * in AuthMediator.
 */
using Ease.Model;
using SynaptikonFramework.Interfaces.DebugLog;
using SynaptikonFramework.MVC;
using SynaptikonFramework.Schedulemanager.Interfaces;
using SynaptikonFramework.Interfaces.System;
using SynaptikonFramework.Xamarin.Interfaces.Configuration;
using SynaptikonFramework.Xamarin.Interfaces.RestApi;
using Ease.Interface;
using System.Threading.Tasks;
using SynaptikonFramework.Xamarin.MVC.Mediator.AccountRecovery;
using SynaptikonFramework.Interfaces.User;
using Ease.Mediator.Auth;

namespace Ease.Mediator.AccountRecovery
{
	public class PasswordRecoveryViewMediator : BasePasswordRecoveryViewMediator<ViewEnumeration, EaseViewActions>
    {
        private readonly IEaseViewManager _easeViewManager;

		public PasswordRecoveryViewMediator(IEaseViewManager easeViewManager, 
		                                    IRestAPIManager restAPIManager, 
		                                    IUserManager userManager, 
		                                    IXamarinAppConfiguration appConfiguration, 
		                                    IMVCView view, 
		                                    ILogger logger, 
		                                    IScheduledTasksManager scheduledTasksManager, 
		                                    IBaseAppState appState, 
		                                    IUIThreadDispatcher iUIThreadDispatcher)
            : base(restAPIManager, 
			       userManager, 
			       appConfiguration, 
			       view, 
			       easeViewManager, 
			       logger, 
			       scheduledTasksManager, 
			       appState, 
			       iUIThreadDispatcher)
		{
            // Kept in its own field because AuthorizationComplete needs the app-specific manager
            // type and not the base's view.
            _easeViewManager = easeViewManager;
		}

        protected override Task AuthorizationComplete()
        {
            // The task is returned unawaited, so whoever awaits AuthorizationComplete waits for
            // the whole follow-up action.
            return AuthMediator.PerformActionAfterAuthorization(_easeViewManager, null, false);
        }
	}
}
