/*
 * Gives Ease mediators a common base that fixes the framework's thread-safe Xamarin mediator to
 * Ease's view enumeration and view-action types, and holds a shared extra-data key name.
 */
using Ease.Interface;
using Ease.Model;
using SynaptikonFramework.Interfaces.DebugLog;
using SynaptikonFramework.MVC;
using SynaptikonFramework.Xamarin.Feedback;
using SynaptikonFramework.Schedulemanager.Interfaces;
using SynaptikonFramework.Xamarin.MVC;
using SynaptikonFramework.Database.Statistics;
using Ease.Training;
using Ease.Mediator.Onboarding;
using SynaptikonFramework.Database.GenericData;
using SynaptikonFramework.Interfaces.Language;
using SynaptikonFramework.Interfaces.User;
using Ease.Mediator.Customisation.ValueObjects;
using SynaptikonFramework.Tracking;
using Ease.Model.Rhutine;
using Ease.Model.Rhutine.ValueObjects;
using Ease.Mediator.Customisation;

namespace Ease.Mediator
{
	public class EaseThreadSafeBaseMediator : BaseXamarinUIThreadSafeMediator<ViewEnumeration, EaseViewActions>
	{
		/// <summary>
		/// Protected, so only subclasses create it; every argument is passed to the framework base
		/// unchanged.
		/// </summary>
		protected EaseThreadSafeBaseMediator (IMVCView view, IEaseViewManager viewManager, ILogger logger, IScheduledTasksManager scheduledTasksManager, IBaseAppState appState, SynaptikonFramework.Interfaces.System.IUIThreadDispatcher iUIThreadDispatcher, IUserFeedbackHelper userFeedbackHelperFactory) : base (view, viewManager, logger, scheduledTasksManager, appState, iUIThreadDispatcher, userFeedbackHelperFactory)
		{
		}
	}

    /// <summary>
    /// Key strings for view extra-data dictionaries; the stored text is "cleanPromotedProducts", so
    /// look it up through the field rather than by its name.
    /// </summary>
    public static class EaseExtraDataNames
    {
        public static readonly string CLEAR_PROMOTED_PRODUCTS = "cleanPromotedProducts";
    }
}
