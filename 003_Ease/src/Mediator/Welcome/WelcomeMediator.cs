/*
 * Handles the welcome screen's two choices. A new user goes to the register view with an intro
 * video and a tracking id, and a returning user goes to the login view. A flag lets only the first
 * choice after each view start trigger a jump.
 */
using System.Threading.Tasks;
using SynaptikonFramework.MVC;
using SynaptikonFramework.Interfaces.System;
using SynaptikonFramework.Schedulemanager.Interfaces;
using SynaptikonFramework.Interfaces.DebugLog;

using Ease.Model;
using SynaptikonFramework.Xamarin.Feedback;
using System.Collections.Generic;
using SynaptikonFramework.Xamarin.MVC.Mediator.Welcome.ValueObjects;


namespace Ease.Mediator.Welcome
{
	public class WelcomeMediator : EaseThreadSafeBaseMediator
	{
		/// <summary>
		/// Reset by ViewStartedVO; once set, further selections are ignored, so repeated taps
		/// cannot start a second jump.
		/// </summary>
		private bool _selectionMade;

		public WelcomeMediator(SynaptikonFramework.MVC.IMVCView view, Interface.IEaseViewManager viewManager, ILogger logger, IScheduledTasksManager scheduledTasksManager, IBaseAppState appState, IUIThreadDispatcher iUIThreadDispatcher, IUserFeedbackHelper userFeedbackHelperFactory) : base(view, viewManager, logger, scheduledTasksManager, appState, iUIThreadDispatcher, userFeedbackHelperFactory)
		{
		}

		protected override async Task ProcessViewData(IViewValueObject data)
		{
			await base.ProcessViewData(data);

			if (data is ViewStartedVO)
			{
				_selectionMade = false;
			}
			else if (data.GetType() == typeof(NewUserSelectedVO))
			{
				if (!_selectionMade)
				{
					_selectionMade = true;

					_viewManager.JumpToView(ViewEnumeration.Register, ViewMangerTansition.Hop_In_Animation, new Dictionary<string, string>{
						{"videoFile", "now.mp4"},
						{"trackingId", "o_video_01"},
						{"viewType", ViewEnumeration.Register.ToString()}
					});
				}
			}
			else if (data.GetType() == typeof(ReturningUserSelectedVO))
			{
				if (!_selectionMade)
				{
					_selectionMade = true;

					_viewManager.JumpToView(ViewEnumeration.Login, ViewMangerTansition.OverlapingNormal, null);
				}
			}
		}
	}
}
