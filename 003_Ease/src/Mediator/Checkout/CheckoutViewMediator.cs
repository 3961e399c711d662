/*
 * Adapts the framework checkout mediator to this app. It supplies the tracking event name used
 * when a package is selected and the statistic that marks a seven-day trial. Link clicks from the
 * view become app actions performed under the Login view, and every other value object goes to the
 * base mediator. After a purchase succeeds or fails, the base handling runs first and then the
 * "showRating" trigger is set on the scheduled tasks manager.
 */
using System;
using SynaptikonFramework.Xamarin.MVC.Mediator.Checkout;
using Ease.Model;
using SynaptikonFramework.Interfaces.Purchase;
using SynaptikonFramework.MVC;
using Ease.Interface;
using SynaptikonFramework.Interfaces.DebugLog;
using SynaptikonFramework.Schedulemanager.Interfaces;
using SynaptikonFramework.Tracking;
using SynaptikonFramework.Interfaces.Configuration;
using SynaptikonFramework.Schedulemanager;
using System.Threading.Tasks;
using SynaptikonFramework.Database.Statistics;
using SynaptikonFramework.Xamarin.MVC.Mediator.Auth;
using SynaptikonFramework.Xamarin.Feedback;
using SynaptikonFramework.Xamarin.Interfaces.Configuration;
using SynaptikonFramework.Interfaces.System;
using Ease.Mediator.Auth;

namespace Ease.Mediator.Checkout
{
	public class CheckoutViewMediator : SynaptikonFramework.Xamarin.MVC.Mediator.Checkout.BaseCheckoutMediator<ViewEnumeration, EaseViewActions>
	{
		public CheckoutViewMediator(
			IMVCView view,
			IProductManager productManager,
			IEaseViewManager viewManager,
			ILogger logger,
			IScheduledTasksManager scheduledTasksManager,
			EaseAppState appState,
			ITrackingManagerWithFacebook trackingManager,
			IXamarinAppConfiguration config,
			IStatisticsUserManager statisticsAccessor,
			IUserFeedbackHelper userFeedbackHelperFactory,
			IUIThreadDispatcher iUIThreadDispatcher
		)
			: base(view, productManager, viewManager, logger, scheduledTasksManager, appState, iUIThreadDispatcher,userFeedbackHelperFactory, statisticsAccessor, trackingManager, config)
		{
		}

		protected override String AdjustPackageSelected {
			get {
				return AdjustTrackingEventTypes.PACKAGE_SELECTED;
			}
		}

		protected override Statistic Has7DayTrial { 
			get {
				return Ease.Model.Statistics.StatisticFactory.Has7DayTrial();
			}
		}

		protected override async Task ProcessViewData (IViewValueObject data)
		{

			// A link click is handled only here and never reaches the base mediator.
			if (data is LinkClickedVO) {
				// The link's Url must exactly match a member name of EaseViewActions
				// (case-sensitive). Any other text makes Enum.Parse throw an ArgumentException.
				var action = (EaseViewActions)Enum.Parse (typeof(EaseViewActions), ((LinkClickedVO)data).Url);
				await _actionViewManager.PerformAction (ViewEnumeration.Login, action);	
			} else {
				await base.ProcessViewData (data);
			}

		}

		protected override void OnError(ProductError obj)
		{
			base.OnError(obj);
			// The trigger is set only when a scheduled tasks manager exists, and only after the
			// base error handling has finished.
			_scheduledTasksManager?.SetTrigger(new GenericScheduleTaskTrigger("showRating"));
		}

		protected override void OnSuccess(IProduct obj)
		{
			base.OnSuccess(obj);
			// Same order as OnError: the base success handling runs first, and the rating trigger
			// is set only when a manager exists.
			_scheduledTasksManager?.SetTrigger(new GenericScheduleTaskTrigger("showRating"));
		}

	}
}
