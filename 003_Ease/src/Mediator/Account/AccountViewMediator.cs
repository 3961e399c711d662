/*
 * Routes account-screen actions. An AccountViewActionVO carrying the Debug action jumps straight
 * to the debug view. Any other action is performed by the view manager under the Account view.
 * Every value object is then also passed to the base mediator. When the base class reports that
 * logout is complete, the app state is reset, the session overview is flagged for a first load,
 * and the LoggedOut action is performed.
 */
using System;
using SynaptikonFramework.MVC;
using SynaptikonFramework.Xamarin.MVC.Model;
using SynaptikonFramework.Xamarin.MVC.Mediator.Account;
using Ease.Model;
using SynaptikonFramework.Interfaces.DebugLog;
using SynaptikonFramework.Schedulemanager.Interfaces;
using SynaptikonFramework.Xamarin.Feedback;
using System.Threading.Tasks;
using SynaptikonFramework.Interfaces.Auth;
using SynaptikonFramework.Interfaces.Purchase;
using SynaptikonFramework.Interfaces.User;
using Ease.Mediator.Session;
using SynaptikonFramework.Interfaces.Inventory;
using SynaptikonFramework.Interfaces.System;
using SynaptikonFramework.Interfaces.RemoteConfig;


namespace Ease.Mediator.Account
{
	public class AccountViewMediator : BaseAccountViewMediator<ViewEnumeration, EaseViewActions>
	{
		public AccountViewMediator(
			IMVCView view, 
			IActionViewManager<ViewEnumeration,EaseViewActions> viewManager, 
			ILogger logger, 
			IScheduledTasksManager scheduledTasksManager, 
			IBaseAppState appState, 
			IUserFeedbackHelper userFeedbackHelperFactory,
			IUserManager userManager,
			ILoginManager loginManager,
			IInventoryManager inventoryManager,
			IProductManager productManager,
			IUIThreadDispatcher iUIThreadDispatcher,
			IRemoteConfiguration remoteConfiguration) 

			: base(view, viewManager, logger, scheduledTasksManager, appState, userFeedbackHelperFactory ,userManager, loginManager, inventoryManager, productManager, iUIThreadDispatcher ,remoteConfiguration)
		{
		}

		protected override async Task ProcessViewData(IViewValueObject data)
		{

            if (data is SynaptikonFramework.Xamarin.MVC.Mediator.Account.ValueObjects.AccountViewActionVO<EaseViewActions> actionVo)
            {
                // JumpToView is not awaited, so the base call below runs without waiting for the
                // debug view to appear.
                if (actionVo.Action == EaseViewActions.Debug)
                    _actionViewManager.JumpToView(ViewEnumeration.Debug);
                else
                    await _actionViewManager.PerformAction(ViewEnumeration.Account, actionVo.Action);
            }
			// Runs for every input, including action objects already routed above, so the base
			// logic sees them after the local handling.
			await base.ProcessViewData(data);

		}

		/// <summary>
		/// Declared async void, so callers cannot await it, and an exception after the await does
		/// not reach them. User data and FirstLoad are reset before the LoggedOut action, so they
		/// are already cleared when the login view is shown.
		/// </summary>
		protected override async void BaseLogoutComplete()
		{
			//Delete user data
			(_appState as EaseAppState).Reset();
			//Reset FirstLoad
			SessionOverviewMediator.FirstLoad = true;

			//Show Login View
			await _actionViewManager.PerformAction(ViewEnumeration.Account, EaseViewActions.LoggedOut);
		}
	}
}
