// Stands in for the framework's feedback helper base.
using System.Threading.Tasks;
using SynaptikonFramework.Database.GenericData;
using SynaptikonFramework.Interfaces.DebugLog;
using SynaptikonFramework.Interfaces.Inventory;
using SynaptikonFramework.Interfaces.RemoteConfig;
using SynaptikonFramework.Interfaces.User;
using SynaptikonFramework.MVC;
using SynaptikonFramework.Tracking;
using SynaptikonFramework.Xamarin.Interfaces.Configuration;
using SynaptikonFramework.Xamarin.Interfaces.RestApi;

namespace SynaptikonFramework.Xamarin.Feedback
{
    /// <summary>
    /// Feedback given through the interface is first recorded as the user's rating (so the rating
    /// prompt is not shown again), then sent by the app's SendUserFeedback.
    /// </summary>
    public abstract class BaseUserFeedbackHelper : IUserFeedbackHelper
    {
        /// <summary>
        /// Generic-data key holding the user's last rating.
        /// </summary>
        public const string RATING_GIVEN_KEY = "userRating";

        protected readonly IGenericDataAccessor _genericDataAccessor;
        protected readonly IRestAPIManager _restAPIManager;
        protected readonly IUserManager _userManager;
        protected readonly IInventoryManager _inventoryManager;
        protected readonly IXamarinAppConfiguration _appConfiguration;
        protected readonly ILogger _logger;

        protected BaseUserFeedbackHelper(IGenericDataAccessor genericDataAccessor, IRestAPIManager restAPIManager,
            IUserManager userManager, IInventoryManager inventoryManager, IXamarinAppConfiguration appConfiguration,
            ILogger logger, IBaseAppState appState, IRemoteConfiguration remoteConfiguration, ITrackingManager trackingManager)
        {
            _genericDataAccessor = genericDataAccessor;
            _restAPIManager = restAPIManager;
            _userManager = userManager;
            _inventoryManager = inventoryManager;
            _appConfiguration = appConfiguration;
            _logger = logger;
        }

        public abstract Task SendUserFeedback(RatingInputVO.Rating rating, string feedback);

        async Task IUserFeedbackHelper.SendUserFeedback(RatingInputVO.Rating rating, string feedback)
        {
            var userId = await _userManager.GetCurrntUserId();
            await _genericDataAccessor.SetValue(new GenericDataTable(userId, RATING_GIVEN_KEY, rating.ToString()));
            await SendUserFeedback(rating, feedback);
        }
    }
}
