/*
 * Sends a user's rating and free-text feedback to a remote feedback service as a single POST,
 * overriding the base helper's send step and using the managers that the base constructor
 * receives. It first reads the current user and whether they hold premium status. It then packs
 * these with the rating text and the app configuration into a UserFeedbackPostObject and posts it
 * without a service token. Failures are only logged: a non-success status logs the response body
 * when there is one, and exceptions thrown inside the try are caught rather than rethrown.
 */
using System;
using System.Collections.Generic;
using SynaptikonFramework.Database.GenericData;
using SynaptikonFramework.Xamarin.Feedback;
using SynaptikonFramework.Xamarin.Interfaces.RestApi;
using SynaptikonFramework.Interfaces.Inventory;
using SynaptikonFramework.Xamarin.Interfaces.Configuration;
using SynaptikonFramework.Interfaces.DebugLog;
using SynaptikonFramework.MVC;
using SynaptikonFramework.Interfaces.RemoteConfig;
using SynaptikonFramework.Tracking;
using System.Threading.Tasks;
using SynaptikonFramework.Configuration.Api;
using SynaptikonFramework.Interfaces.User;
using Ease.Mediator;

namespace Ease.Helper
{
    public class UserFeedbackHelper : BaseUserFeedbackHelper
    {
        /// <summary>
        /// All dependencies go straight to the base class; the underscored managers and logger used
        /// below are inherited from it, since none are declared here.
        /// </summary>
        public UserFeedbackHelper(IGenericDataAccessor genericDataAccessor, IRestAPIManager restAPIManager,
            IUserManager userManager, IInventoryManager inventoryManager, 
            IXamarinAppConfiguration appConfiguration, ILogger logger, IBaseAppState appState, 
            IRemoteConfiguration remoteConfiguration, ITrackingManager trackingManager) : 
            base(genericDataAccessor, restAPIManager, userManager, inventoryManager, 
                appConfiguration, logger, appState, remoteConfiguration, trackingManager)
        {
        }

        public async override Task SendUserFeedback(RatingInputVO.Rating rating, string feedback)
        {
            // Declared outside the try so the catch can still log a status code when the failure
            // comes after the POST has returned, for example while reading the body; before that
            // it is null and the log shows an empty code.
            System.Net.Http.HttpResponseMessage response = null;
            string url = "https://api.feedback.example/api";
            try
            {
                var user = await _userManager.GetCurrentUserData();
                bool isPremium = await _inventoryManager.IsUserHavingStatus(InventoryEnums.UserStatus.USER_STATUS_PREMIUM);

                var postObject = new UserFeedbackPostObject(rating.ToString(), feedback, _appConfiguration, user, isPremium);

                // Posted with an empty header dictionary and ServiceTokenType.NONE, so no service
                // token goes with the request.
                response = await _restAPIManager.Post<UserFeedbackPostObject>(url, "debug", new Dictionary<string, string>(), postObject, ServiceTokenType.NONE);

                // A non-success status does not throw; it is only logged, so the method finishes
                // normally whether or not the server accepted the feedback.
                if (!response.IsSuccessStatusCode)
                {
                    if (response.Content != null)
                    {
                        string responseString = await response.Content.ReadAsStringAsync();
                        _logger.LogMessage(LogLevel.ERROR, "Send user feedback to " + url + " failed with message : " + responseString + " response code: " + response?.StatusCode);
                    }
                    else
                    {
                        _logger.LogMessage(LogLevel.ERROR, "Send user feedback to " + url + " failed response code: " + response?.StatusCode);
                    }
                }
            }
            catch (Exception e)
            {
                // This covers failures in the user lookup, the premium check, building the post
                // object or the request itself; each is logged and none reaches the caller.
                _logger.LogMessage(LogLevel.ERROR, "Send user feedback to " + url + " failed with message : " + e.Message + " response code: " + response?.StatusCode);
            }
        }
    }
}
