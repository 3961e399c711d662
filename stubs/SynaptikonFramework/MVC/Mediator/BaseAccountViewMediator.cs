// Stand-in for the framework's account screen mediator base (SynaptikonFramework.Xamarin.MVC.Mediator.Account).
using System.Collections.Generic;
using System.Threading.Tasks;
using SynaptikonFramework.Interfaces.Auth;
using SynaptikonFramework.Interfaces.DebugLog;
using SynaptikonFramework.Interfaces.Inventory;
using SynaptikonFramework.Interfaces.Purchase;
using SynaptikonFramework.Interfaces.RemoteConfig;
using SynaptikonFramework.Interfaces.System;
using SynaptikonFramework.Interfaces.User;
using SynaptikonFramework.MVC;
using SynaptikonFramework.Schedulemanager.Interfaces;
using SynaptikonFramework.Xamarin.Feedback;
using SynaptikonFramework.Xamarin.MVC.Mediator.Account.ValueObjects;

namespace SynaptikonFramework.Xamarin.MVC.Mediator.Account
{
    public interface IAccountViewMediator : IMediator
    {
    }

    /// <summary>
    /// Shows the signed-in user's account; LogoutVO signs the user out and calls BaseLogoutComplete. Menu
    /// actions (AccountViewActionVO) are the app's to perform.
    /// </summary>
    public abstract class BaseAccountViewMediator<TView, TAction> : BaseXamarinUIThreadSafeMediator<TView, TAction>, IAccountViewMediator
    {
        protected readonly IUserManager _userManager;
        protected readonly ILoginManager _loginManager;
        protected readonly IInventoryManager _inventoryManager;

        protected BaseAccountViewMediator(IMVCView view, IActionViewManager<TView, TAction> viewManager, ILogger logger, IScheduledTasksManager scheduledTasksManager, IBaseAppState appState, IUserFeedbackHelper userFeedbackHelperFactory, IUserManager userManager, ILoginManager loginManager, IInventoryManager inventoryManager, IProductManager productManager, IUIThreadDispatcher iUIThreadDispatcher, IRemoteConfiguration remoteConfiguration)
            : base(view, viewManager, logger, scheduledTasksManager, appState, iUIThreadDispatcher, userFeedbackHelperFactory)
        {
            _userManager = userManager;
            _loginManager = loginManager;
            _inventoryManager = inventoryManager;
        }

        protected override async Task ViewStarted(Dictionary<string, string> viewExtraData)
        {
            var user = await _userManager.GetCurrentUserData();
            var premium = await _inventoryManager.IsUserHavingStatus(InventoryEnums.UserStatus.Premium);
            UpdateView(new AccountDataVO(user?.Name, user?.Email, premium, await _userManager.IsCurrentUserDebugUser()));
        }

        protected override async Task ProcessViewData(IViewValueObject data)
        {
            await base.ProcessViewData(data);

            if (data is LogoutVO)
            {
                await _loginManager.Logout();
                BaseLogoutComplete();
            }
        }

        /// <summary>
        /// Called once the user is signed out.
        /// </summary>
        protected virtual void BaseLogoutComplete()
        {
        }
    }
}

namespace SynaptikonFramework.Xamarin.MVC.Mediator.Account.ValueObjects
{
    public class AccountDataVO : IViewValueObject
    {
        public string Name { get; }
        public string Email { get; }
        public bool Premium { get; }

        /// <summary>
        /// Debug users see the debug menu entry.
        /// </summary>
        public bool Debug { get; }

        public AccountDataVO(string name, string email, bool premium, bool debug)
        {
            Name = name;
            Email = email;
            Premium = premium;
            Debug = debug;
        }
    }

    /// <summary>
    /// Sent by the view when the user taps "log out".
    /// </summary>
    public class LogoutVO : IViewValueObject
    {
    }
}
