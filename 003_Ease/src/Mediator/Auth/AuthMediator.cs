/*
 * Handles the sign-in and registration screens by extending the shared auth mediator with this
 * app's screen routing and event tracking. Data submitted by the view is tagged with an
 * "o_register" event before the base class handles it. After a login the user goes to the session
 * overview, and after a registration to the onboarding questions, with navigation history cleared
 * in both cases. Registration tracking adds an attribution event and then classifies where the
 * install came from, checking three stored values in a fixed order of priority.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Ease.Interface;
using Ease.Model;
using NNAuthentication;
using NNAuthentication.Auth;
using NNAuthentication.Auth.ValueObjects;
using SynaptikonFramework.Configuration;
using SynaptikonFramework.Interfaces.Auth;
using SynaptikonFramework.Interfaces.DebugLog;
using SynaptikonFramework.Interfaces.Language;
using SynaptikonFramework.Interfaces.System;
using SynaptikonFramework.Interfaces.User;
using SynaptikonFramework.MVC;
using SynaptikonFramework.Schedulemanager.Interfaces;
using SynaptikonFramework.Tracking;
using SynaptikonFramework.Xamarin.Configuration;
using SynaptikonFramework.Xamarin.Feedback;
using SynaptikonFramework.Xamarin.Interfaces.Configuration;
using SynaptikonFramework.Xamarin.MVC;

namespace Ease.Mediator.Auth
{
    public class AuthMediator : BaseAuthMediator<ViewEnumeration, EaseViewActions>
    {
        public AuthMediator(
            IMVCView view,
            ILoginManager loginManager,
            IEaseViewManager viewManager,
            ILogger logger,
            IScheduledTasksManager scheduledTasksManager,
            ITrackingManagerWithFacebook trackingManager,
            IBaseAppState appState,
            IXamarinAppConfiguration appConfig,
            BasePostLogin postLogin,
            AppConfigDatabaseAccessor configAccessor,
            ICrossDevicePasswordManager crossDevicePasswordManager,
            IUserFeedbackHelper helper,
            IUserManager userManager,
            IUIThreadDispatcher iUIThreadDispatcher,
            ILanguage language)
            : base(
            view,
            loginManager,
            viewManager,
            logger,
            scheduledTasksManager,
            trackingManager,
            appState,
            appConfig,
            postLogin,
            configAccessor,
            crossDevicePasswordManager,
            helper,
            userManager,
            iUIThreadDispatcher,
            language)
        {
        }

        protected override Task ProcessViewData(IViewValueObject data)
        {
            // E-mail registration is tagged "email", while token login is tagged with the provider
            // name from its SocialLoginData; any other value object is not tracked here.
            if (data is RegisterVO)
            {
                _trackingManager?.TrackEvent("o_register", new Dictionary<string, string>() { { "type", "email" } });
            }
            else if (data is TokenLoginVO)
            {
                var loginVo = data as TokenLoginVO;

                _trackingManager?.TrackEvent("o_register", new Dictionary<string, string>() { { "type", loginVo.SocialLoginData.Provider } });
            }

            // The base handling runs after tracking for every kind of data, so the event is
            // recorded even when the login or registration later fails.
            return base.ProcessViewData(data);
        }

        protected override ViewEnumeration LinkClickedView
        {
            get { return ViewEnumeration.Login; }
        }

        protected override ViewEnumeration PasswordRecoveryView
        {
            get { return ViewEnumeration.PasswordRecovery; }
        }

        protected override void HandleLoginSuccess()
        {
            // The returned task is not awaited, but the static method contains no await, so its
            // jump is complete before it returns; with no tracking manager and showOnboarding
            // false, it always goes to SessionOverview.
            PerformActionAfterAuthorization(_actionViewManager);
        }

        protected override async Task setMigrationStatus()
        {
            // If _appState is not an EaseAppState, the cast throws; the exception is caught and
            // ignored, so the onboarding flag stays unset.
            try
            {
                ((EaseAppState)_appState).IsInOnboarding = true;
            }
            catch (Exception e)
            {

            }
        }

        public override void HandleRegisterSuccess()
        {
            // Registration pushes right into the questionnaire, while the post-login paths push
            // left; both clear navigation history.
            _actionViewManager.JumpToView(ViewEnumeration.OnBoardingQuestions, ViewMangerTansition.PushRight,
                                           new Dictionary<string, string> { { "clearNavigationHistory", "" } });

            
            _trackingManager.TrackEvent("o_register_success");
        }

        protected override void TrackRegister(long loginDuration, long postLoginDuration)
        {
            // Base registration tracking runs first, then the registration attribution event, then
            // source classification.
            base.TrackRegister(loginDuration, postLoginDuration);
            _trackingManager.TrackAdjustEvent(AdjustTrackingEventTypes.REGISTRATION);
            // This is started without being awaited, so its lookups finish after TrackRegister has
            // returned.
            trackOnboardingSource();
        }

        /// <summary>
        /// Static so that callers holding only a view manager can reuse the routing; showOnboarding
        /// true marks a cross-product login, which goes to the questionnaire with
        /// crossproductLogin=true and, if a tracking manager is given, records registration
        /// success.
        /// </summary>
        public static async Task PerformActionAfterAuthorization(
            IActionViewManager<ViewEnumeration, EaseViewActions> viewManager,
            ITrackingManagerWithFacebook trackingManager = null, bool showOnboarding = false)
        {
            var parameters = new Dictionary<string, string> { { "clearNavigationHistory", "" } };

            if (showOnboarding == true)
            {
                parameters.Add("crossproductLogin", "true");

                viewManager.JumpToView(ViewEnumeration.OnBoardingQuestions, ViewMangerTansition.PushLeft, parameters);

                trackingManager?.TrackEvent("o_register_success");

            }
            else
            {
                viewManager.JumpToView(ViewEnumeration.SessionOverview, ViewMangerTansition.PushLeft, parameters);
            }
        }

        /// <summary>
        /// Sends exactly one source event, taking the first of three stored values that is present:
        /// a non-empty user type gives "o_source_adjust"; otherwise install parameters containing
        /// "organic" in any case (e.g. "Organic") give "o_source_organic" and any other install
        /// parameters give "o_source_paid"; otherwise an empty referrer or one containing "organic"
        /// counts as organic, and anything else counts as paid.
        /// </summary>
        private async Task trackOnboardingSource() 
        {
            var userType = await _configAccessor.GetAdjustUserType();

            if (!string.IsNullOrEmpty(userType)) {
                _trackingManager.TrackEvent("o_source_adjust");
                return;
            }

            var adjustParams = await _configAccessor.GetInstallAdjustParameters();

            if (!string.IsNullOrEmpty(adjustParams)) {
                if (adjustParams.ToLower().Contains("organic")) {
                    _trackingManager.TrackEvent("o_source_organic");
                }
                else {
                    _trackingManager.TrackEvent("o_source_paid");
                }
                return;
            }

            var referrer = await _configAccessor.GetInstallReferrer();

            if (string.IsNullOrEmpty(referrer) || referrer.ToLower().Contains("organic")) {
                _trackingManager.TrackEvent("o_source_organic");
                return;
            }

            _trackingManager.TrackEvent("o_source_paid");
        }
    }
}
