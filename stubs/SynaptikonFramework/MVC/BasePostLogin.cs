// Stand-in for the framework's post-login base (SynaptikonFramework.Xamarin.MVC).
using System.Threading.Tasks;
using SynaptikonFramework.Interfaces.Auth;
using SynaptikonFramework.Interfaces.DebugLog;
using SynaptikonFramework.Interfaces.Purchase;
using SynaptikonFramework.Interfaces.User;
using SynaptikonFramework.Schedulemanager.Interfaces;
using SynaptikonFramework.Tracking;
using SynaptikonFramework.Xamarin.Interfaces.Configuration;

namespace SynaptikonFramework.Xamarin.MVC
{
    /// <summary>
    /// The work after a sign-in (manual, stored or offline); the app puts its steps in PostLoginAction and
    /// uses the shared ones here.
    /// </summary>
    public abstract class BasePostLogin
    {
        protected readonly ILogger _logger;
        protected readonly IScheduledTasksManager _scheduledTasksManager;
        protected readonly IXamarinAppConfiguration _appConfiguration;
        protected readonly IProductManager _productManager;
        protected readonly IUserManager _userManager;
        protected readonly ITrackingManagerWithFacebook _trackingManager;

        /// <summary>
        /// The signed-in user's id, set by SetInitialUserData.
        /// </summary>
        protected int userId = -1;

        protected BasePostLogin(ILogger logger, IScheduledTasksManager scheduledTasksManager, IXamarinAppConfiguration appConfiguration, IProductManager productManager, ILoginManager loginManager, IUserManager userManager, ITrackingManagerWithFacebook trackingManager)
        {
            _logger = logger;
            _scheduledTasksManager = scheduledTasksManager;
            _appConfiguration = appConfiguration;
            _productManager = productManager;
            _userManager = userManager;
            _trackingManager = trackingManager;
        }

        /// <summary>
        /// True when the signed-in user may go on into the app.
        /// </summary>
        public abstract Task<bool> PostLoginAction(bool offline, bool manualLogin = false);

        /// <summary>
        /// Takes the signed-in user from the user store (sign-in keeps it there, so this works offline too),
        /// sets up the user's scheduled tasks and tags tracking with the id; false when nobody is signed in.
        /// </summary>
        protected async Task<bool> SetInitialUserData(bool offline, bool runInBackground)
        {
            var user = await _userManager.GetCurrentUserData();
            if (user == null)
            {
                _logger.LogMessage(LogLevel.Warning, "post login: nobody is signed in");
                return false;
            }
            userId = user.Id;
            _scheduledTasksManager.OnUserChanged();
            _trackingManager?.SetUserProperty("user_id", userId.ToString());
            return true;
        }

        /// <summary>
        /// Asks the store for the purchases it still grants.
        /// </summary>
        protected async Task RestorePurchases(bool manualLogin)
        {
            var products = await _productManager.RestorePurchases();
            _logger.LogMessage(LogLevel.Info, "restored purchases: " + (products?.Length ?? 0));
        }
    }
}
