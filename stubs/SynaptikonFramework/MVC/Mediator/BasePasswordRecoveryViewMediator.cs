// Stand-in for the framework's password recovery (SynaptikonFramework.Xamarin.MVC.Mediator.AccountRecovery).
using System.Collections.Generic;
using System.Threading.Tasks;
using SynaptikonFramework.Interfaces.Auth;
using SynaptikonFramework.Interfaces.DebugLog;
using SynaptikonFramework.Interfaces.System;
using SynaptikonFramework.Interfaces.User;
using SynaptikonFramework.MVC;
using SynaptikonFramework.Schedulemanager.Interfaces;
using SynaptikonFramework.Xamarin.Interfaces.Configuration;
using SynaptikonFramework.Xamarin.Interfaces.RestApi;

namespace SynaptikonFramework.Xamarin.MVC.Mediator.AccountRecovery
{
    /// <summary>
    /// The reset calls: the server mails a code; the code sets the new password and signs the user in,
    /// followed by the post-login.
    /// </summary>
    public class PasswordRecoveryHandler<TView, TAction>
    {
        private readonly ILoginManager _loginManager;
        private readonly BasePostLogin _postLogin;

        public PasswordRecoveryHandler(ILoginManager loginManager, BasePostLogin postLogin)
        {
            _loginManager = loginManager;
            _postLogin = postLogin;
        }

        public Task<LoginResult> RequestReset(string email)
        {
            return _loginManager.RequestPasswordReset(email);
        }

        public async Task<LoginResult> SetNewPassword(string email, string code, string password)
        {
            var result = await _loginManager.SetNewPassword(email, code, password);
            if (result.Success && !await _postLogin.PostLoginAction(false, true))
            {
                return new LoginResult { Error = LoginError.Failed };
            }
            return result;
        }
    }

    /// <summary>
    /// The recovery screen: asks for the reset mail, then (or when started with the extra
    /// "setNewPassword" = "true") takes the code and the new password; once signed in it awaits
    /// AuthorizationComplete. Each step's outcome goes to the view as PasswordRecoveryStateVO.
    /// </summary>
    public abstract class BasePasswordRecoveryViewMediator<TView, TAction> : BaseXamarinUIThreadSafeMediator<TView, TAction>
    {
        /// <summary>
        /// Makes the reset calls; the container sets it.
        /// </summary>
        public PasswordRecoveryHandler<TView, TAction> RecoveryHandler { get; set; }

        protected BasePasswordRecoveryViewMediator(IRestAPIManager restAPIManager, IUserManager userManager, IXamarinAppConfiguration appConfiguration, IMVCView view, IViewManager<TView> viewManager, ILogger logger, IScheduledTasksManager scheduledTasksManager, IBaseAppState appState, IUIThreadDispatcher iUIThreadDispatcher)
            : base(view, viewManager, logger, scheduledTasksManager, appState, iUIThreadDispatcher, null)
        {
        }

        protected abstract Task AuthorizationComplete();

        protected override Task ViewStarted(Dictionary<string, string> viewExtraData)
        {
            string setNewPassword;
            viewExtraData.TryGetValue("setNewPassword", out setNewPassword);
            UpdateView(new PasswordRecoveryStateVO(setNewPassword == "true", null, LoginError.None));
            return Task.CompletedTask;
        }

        protected override async Task ProcessViewData(IViewValueObject data)
        {
            await base.ProcessViewData(data);

            if (data is PasswordResetRequestVO request)
            {
                var result = await RecoveryHandler.RequestReset(request.Email);
                UpdateView(new PasswordRecoveryStateVO(result.Success, request.Email, result.Error));
            }
            else if (data is SetNewPasswordVO newPassword)
            {
                var result = await RecoveryHandler.SetNewPassword(newPassword.Email, newPassword.Code, newPassword.Password);
                if (result.Success)
                {
                    await AuthorizationComplete();
                }
                else
                {
                    UpdateView(new PasswordRecoveryStateVO(true, newPassword.Email, result.Error));
                }
            }
        }
    }

    /// <summary>
    /// Sent by the view: mail a reset code to the address.
    /// </summary>
    public class PasswordResetRequestVO : IViewValueObject
    {
        public string Email { get; }

        public PasswordResetRequestVO(string email)
        {
            Email = email;
        }
    }

    /// <summary>
    /// Sent by the view: the mailed code and the new password.
    /// </summary>
    public class SetNewPasswordVO : IViewValueObject
    {
        public string Email { get; }
        public string Code { get; }
        public string Password { get; }

        public SetNewPasswordVO(string email, string code, string password)
        {
            Email = email;
            Code = code;
            Password = password;
        }
    }

    /// <summary>
    /// What the screen asks for: the e-mail (SetNewPassword false) or the code and new password; Error
    /// tells why the last step failed (None when it did not).
    /// </summary>
    public class PasswordRecoveryStateVO : IViewValueObject
    {
        public bool SetNewPassword { get; }
        public string Email { get; }
        public LoginError Error { get; }

        public PasswordRecoveryStateVO(bool setNewPassword, string email, LoginError error)
        {
            SetNewPassword = setNewPassword;
            Email = email;
            Error = error;
        }
    }
}
