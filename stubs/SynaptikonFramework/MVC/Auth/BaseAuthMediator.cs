// Stand-in for the framework's sign-in mediator base (NNAuthentication.Auth).
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading.Tasks;
using NNAuthentication.Auth.ValueObjects;
using SynaptikonFramework.Configuration;
using SynaptikonFramework.Interfaces.Auth;
using SynaptikonFramework.Interfaces.DebugLog;
using SynaptikonFramework.Interfaces.Language;
using SynaptikonFramework.Interfaces.System;
using SynaptikonFramework.Interfaces.User;
using SynaptikonFramework.MVC;
using SynaptikonFramework.MVC.Auth;
using SynaptikonFramework.Schedulemanager.Interfaces;
using SynaptikonFramework.Tracking;
using SynaptikonFramework.Xamarin.Feedback;
using SynaptikonFramework.Xamarin.Interfaces.Configuration;
using SynaptikonFramework.Xamarin.MVC;
using SynaptikonFramework.Xamarin.MVC.Mediator.Auth;

namespace NNAuthentication.Auth
{
    /// <summary>
    /// The login and register screen: signs in through the login manager, runs the post-login, keeps the
    /// credentials and hands over to HandleLoginSuccess or (after setMigrationStatus and TrackRegister)
    /// HandleRegisterSuccess; a failure goes to the view as AuthErrorVO.
    /// </summary>
    public abstract class BaseAuthMediator<TView, TAction> : BaseXamarinUIThreadSafeMediator<TView, TAction>, IAuthMediator
    {
        protected readonly ILoginManager _loginManager;
        protected readonly ITrackingManagerWithFacebook _trackingManager;
        protected readonly BasePostLogin _postLogin;
        protected readonly AppConfigDatabaseAccessor _configAccessor;
        protected readonly ICrossDevicePasswordManager _crossDevicePasswordManager;
        protected readonly ILanguage _language;

        protected BaseAuthMediator(IMVCView view, ILoginManager loginManager, IActionViewManager<TView, TAction> viewManager, ILogger logger, IScheduledTasksManager scheduledTasksManager, ITrackingManagerWithFacebook trackingManager, IBaseAppState appState, IXamarinAppConfiguration appConfig, BasePostLogin postLogin, AppConfigDatabaseAccessor configAccessor, ICrossDevicePasswordManager crossDevicePasswordManager, IUserFeedbackHelper helper, IUserManager userManager, IUIThreadDispatcher iUIThreadDispatcher, ILanguage language)
            : base(view, viewManager, logger, scheduledTasksManager, appState, iUIThreadDispatcher, helper)
        {
            _loginManager = loginManager;
            _trackingManager = trackingManager;
            _postLogin = postLogin;
            _configAccessor = configAccessor;
            _crossDevicePasswordManager = crossDevicePasswordManager;
            _language = language;
        }

        protected abstract TView LinkClickedView { get; }

        protected abstract TView PasswordRecoveryView { get; }

        protected abstract void HandleLoginSuccess();

        /// <summary>
        /// Runs after a registration's post-login, before anything reads the onboarding state.
        /// </summary>
        protected virtual Task setMigrationStatus()
        {
            return Task.CompletedTask;
        }

        public virtual void HandleRegisterSuccess()
        {
        }

        protected virtual void TrackRegister(long loginDuration, long postLoginDuration)
        {
            _trackingManager?.TrackEventWithValue("register", new Dictionary<string, object> { { "loginDuration", loginDuration }, { "postLoginDuration", postLoginDuration } });
        }

        protected override async Task ProcessViewData(IViewValueObject data)
        {
            await base.ProcessViewData(data);

            if (data is RegisterVO register)
            {
                await signIn(() => _loginManager.Register(register.Email, register.Name, register.Password), true, register.Email, register.Password);
            }
            else if (data is LoginVO login)
            {
                await signIn(() => _loginManager.Login(login.Email, login.Password), false, login.Email, login.Password);
            }
            else if (data is TokenLoginVO tokenLogin)
            {
                await signIn(() => _loginManager.TokenLogin(tokenLogin.SocialLoginData.Token), false, null, null);
            }
            else if (data is LinkClickedVO)
            {
                _viewManager.JumpToView(LinkClickedView);
            }
            else if (data is ForgotPasswordVO)
            {
                _viewManager.JumpToView(PasswordRecoveryView);
            }
        }

        private async Task signIn(Func<Task<LoginResult>> signInCall, bool register, string email, string password)
        {
            var watch = Stopwatch.StartNew();
            var result = await signInCall();
            var loginDuration = watch.ElapsedMilliseconds;
            if (!result.Success)
            {
                UpdateView(new AuthErrorVO(_language.GetString(errorKey(result.Error))));
                return;
            }

            watch.Restart();
            if (!await _postLogin.PostLoginAction(false, true))
            {
                UpdateView(new AuthErrorVO(_language.GetString("auth_Failed")));
                return;
            }
            var postLoginDuration = watch.ElapsedMilliseconds;

            if (email != null)
            {
                await _crossDevicePasswordManager.StoreCredentials(email, password);
            }
            if (register)
            {
                await setMigrationStatus();
                TrackRegister(loginDuration, postLoginDuration);
                HandleRegisterSuccess();
            }
            else
            {
                _trackingManager?.TrackEvent("login");
                HandleLoginSuccess();
            }
        }

        private static string errorKey(LoginError error)
        {
            switch (error)
            {
                case LoginError.WrongCredentials:
                    return "invalid_credentials";
                case LoginError.UserExists:
                    return "mail_already_exists";
                case LoginError.InvalidEmail:
                    return "invalid_input";
                default:
                    return "auth_Failed";
            }
        }
    }
}
