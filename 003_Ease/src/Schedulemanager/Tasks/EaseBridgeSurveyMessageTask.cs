/*
 * Adds app-specific eligibility checks for a survey message: the user's role, the account's age
 * and, for online surveys, network access. Each check logs why it blocks and returns false. Only
 * when all three pass does the method return true.
 */
using System;
using NNBridge.Tasks;
using SynaptikonFramework.Interfaces.DebugLog;
using SynaptikonFramework.Schedulemanager.Interfaces;
using SynaptikonFramework.Interfaces.User;
using SynaptikonFramework.Interfaces.Language;
using SynaptikonFramework.MVC;
using NNBridge.ValueObjects;
using SynaptikonFramework.Xamarin.Interfaces.RestApi;
using Ease.Model;
using SynaptikonFramework.Interfaces.Configuration;
using NNBridge;
using SynaptikonFramework.Interfaces.Inventory;
using System.Threading.Tasks;
using System.Linq;
using SynaptikonFramework.Util;

namespace Ease.Schedulemanager.Tasks
{
    public class EaseBridgeSurveyMessageTask : BridgeSurveyMessageTask<ViewEnumeration>
    {

        public EaseBridgeSurveyMessageTask(ILogger logger, IScheduledTasksManagerStorage managerStorage, IUserManager userManager, IRestAPIManager restAPIManager, ILanguage language, IViewManager<ViewEnumeration> viewManager, BridgeSurveyMessageAction<ViewEnumeration> action, IAppConfiguration appConfiguration, BridgeManager<ViewEnumeration> bridgeManager, IInventoryManager inventoryManager, int id) : base(logger, managerStorage, userManager, restAPIManager, language, viewManager, action, appConfiguration, bridgeManager, inventoryManager, id)
        {
        }

        protected async override Task<bool> EvaluateTriggerConditions()
        {
            var isPremiumMember = await _inventoryManager.IsUserHavingStatus(SynaptikonFramework.Interfaces.Inventory.InventoryEnums.UserStatus.Premium);
            // Any user without Premium status counts as Free.
            BridgeSurveyRoleType userRole = isPremiumMember ? BridgeSurveyRoleType.Premium : BridgeSurveyRoleType.Free;

            // A null Role list places no restriction. A non-null list must contain the user's
            // role; { Free, Premium }, as used by the survey tasks, admits every user.
            if (Action.Default.Role != null && !Action.Default.Role.Contains(userRole))
            {
                //user role is not matched
                _logger.LogMessage(LogLevel.Verbose, $"Do not trigger, because user role is not matched. userRole={userRole}");
                return false;
            }

            var user = await _userManager.GetCurrentUserData();

            // TimeToUserCreation is in days. It is turned into milliseconds (one day is
            // 86,400,000), converted by JavascriptToUnixTimestamp and added to the creation time,
            // and the sum must not lie in the future. With 0, any account created up to now
            // passes.
            if ((user.Created + (TimestampUtil.JavascriptToUnixTimestamp(Action.Default.TimeToUserCreation * 24 * 60 * 60 * 1000))) > TimestampUtil.NowUnixTimestamp())
            {                        
                //user is to new
                _logger.LogMessage(LogLevel.Verbose, $"Do not trigger, because the account is created less than {Action.Default.TimeToUserCreation} days");
                return false;
            }

            // When Online is false the network state is not checked at all.
            if(Action.Default.Online)
            {
                if(!_restAPIManager.HasInternet())
                {
                    _logger.LogMessage(LogLevel.Verbose, "Do not trigger, because internet is needed");
                    return false;
                }
            }

            return true;
        }
    }
}
