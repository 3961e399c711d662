/*
 * Connects the app's startup initializer to the shared base initializer by passing its
 * dependencies through. It keeps the tracking manager for one extra step: when the base reports a
 * successful cross-product login, the user is tagged with the property isCrossProductUser=true.
 */
using SynaptikonFramework.Interfaces.Auth;
using SynaptikonFramework.Interfaces.Database;
using SynaptikonFramework.Interfaces.DebugLog;
using SynaptikonFramework.Interfaces.User;
using SynaptikonFramework.Schedulemanager.Interfaces;
using SynaptikonFramework.Tracking;
using SynaptikonFramework.Xamarin.Interfaces.Configuration;
using SynaptikonFramework.Xamarin.Interfaces.RestApi;
using SynaptikonFramework.Xamarin.MVC;
using SynaptikonFramework.Xamarin.MVC.Model.Init;
using Ease.Interface;
using Ease.Model;

namespace Ease.Mediator.Splash 
{
    public class EaseAppInitializationManager : BaseAppInitializer<ViewEnumeration, EaseViewActions> 
    {
		/// <summary>
		/// Only this class uses the tracking manager; it is not passed to the base constructor.
		/// </summary>
		private ITrackingManager _trackingManager;

		public EaseAppInitializationManager(
			ILogger logger,
			IDatabase database,
			IDatabaseVersionManager databaseVersionManager,
			IXamarinAppConfiguration appConfiguration,
			IRestAPIManager restAPIManager,
			IScheduledTasksManager scheduledTasksManager,
			ILoginManager loginManager,
            BasePostLogin postLogin,
			ITrackingManager tracking,
            IUserManager userManager,
            IEaseViewManager viewManager)
            : base (logger, database, databaseVersionManager, appConfiguration, loginManager, userManager, viewManager, restAPIManager, postLogin, scheduledTasksManager)
		{
			_trackingManager = tracking;
		}

		protected override void crossProductLoginSuccess()
		{
			_trackingManager.SetUserProperty("isCrossProductUser", "true");
		}
    }
}
