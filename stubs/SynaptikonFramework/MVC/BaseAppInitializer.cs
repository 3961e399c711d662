// Stand-in for the framework's app start (SynaptikonFramework.Xamarin.MVC.Model.Init).
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using SynaptikonFramework.Interfaces.Auth;
using SynaptikonFramework.Interfaces.Database;
using SynaptikonFramework.Interfaces.DebugLog;
using SynaptikonFramework.Interfaces.User;
using SynaptikonFramework.MVC;
using SynaptikonFramework.Schedulemanager.Interfaces;
using SynaptikonFramework.Xamarin.Interfaces.Configuration;
using SynaptikonFramework.Xamarin.Interfaces.RestApi;

namespace SynaptikonFramework.Xamarin.MVC.Model.Init
{
    /// <summary>
    /// How the start went: Success is false when it failed; LoggedIn tells whether a stored login came
    /// through the post-login; ViewExtraData goes with the next view.
    /// </summary>
    public class AppInitializationResultVO : IViewValueObject
    {
        public bool Success { get; }
        public bool LoggedIn { get; }
        public bool CrossProductInit { get; }
        public Dictionary<string, string> ViewExtraData { get; }

        public AppInitializationResultVO(bool success, bool loggedIn, bool crossProductInit = false, Dictionary<string, string> viewExtraData = null)
        {
            Success = success;
            LoggedIn = loggedIn;
            CrossProductInit = crossProductInit;
            ViewExtraData = viewExtraData ?? new Dictionary<string, string>();
        }
    }

    /// <summary>
    /// The start sequence: the versioned stores are brought to their versions, the scheduled tasks start,
    /// the stored login is renewed (offline when the server does not answer) and goes through the post-login.
    /// </summary>
    public abstract class BaseAppInitializer<TView, TAction>
    {
        protected readonly ILogger _logger;
        protected readonly IDatabaseVersionManager _databaseVersionManager;
        protected readonly ILoginManager _loginManager;
        protected readonly BasePostLogin _postLogin;
        protected readonly IScheduledTasksManager _scheduledTasksManager;

        /// <summary>
        /// The versioned stores; the container sets it.
        /// </summary>
        public Func<IDatabaseAccessor<IVersioned>[]> DatabaseAccessors { get; set; }

        protected BaseAppInitializer(ILogger logger, IDatabase database, IDatabaseVersionManager databaseVersionManager, IXamarinAppConfiguration appConfiguration, ILoginManager loginManager, IUserManager userManager, IActionViewManager<TView, TAction> viewManager, IRestAPIManager restAPIManager, BasePostLogin postLogin, IScheduledTasksManager scheduledTasksManager)
        {
            _logger = logger;
            _databaseVersionManager = databaseVersionManager;
            _loginManager = loginManager;
            _postLogin = postLogin;
            _scheduledTasksManager = scheduledTasksManager;
        }

        public async Task<AppInitializationResultVO> InitializeApp()
        {
            try
            {
                foreach (var accessor in DatabaseAccessors?.Invoke() ?? new IDatabaseAccessor<IVersioned>[0])
                {
                    try
                    {
                        await accessor.UpgradeIfNeeded(_databaseVersionManager);
                    }
                    catch (Exception e)
                    {
                        _logger.LogMessage(LogLevel.Error, accessor.ConfigId + " upgrade failed: " + e.Message);
                    }
                }

                _scheduledTasksManager.Init();

                var login = await _loginManager.LoginWithStoredCredentials();
                var loggedIn = login.Success && await _postLogin.PostLoginAction(login.Offline);
                _logger.LogMessage(LogLevel.Info, "app start: " + (loggedIn ? "logged in" : "not logged in"));
                return new AppInitializationResultVO(true, loggedIn);
            }
            catch (Exception e)
            {
                _logger.LogMessage(LogLevel.Error, "app start failed: " + e);
                return new AppInitializationResultVO(false, false);
            }
        }

        /// <summary>
        /// Called after a sign-in with an account of a sister app.
        /// </summary>
        protected virtual void crossProductLoginSuccess()
        {
        }
    }
}
