using System.Collections.Generic;
using System.Threading.Tasks;
using Ease.Interface;
using Ease.Model;
using SynaptikonFramework.Interfaces.DebugLog;
using SynaptikonFramework.Interfaces.System;
using SynaptikonFramework.MVC;
using SynaptikonFramework.Schedulemanager.Interfaces;
using SynaptikonFramework.Xamarin.Feedback;
using SynaptikonFramework.Xamarin.MVC.Model.Init;

namespace Ease.Mediator.Splash
{
    /// <summary>
    /// Runs the app start when the splash view starts and sends the result to the view; when the view hands
    /// the result back, it leaves the splash through the view mapping (Splash/LoggedIn or
    /// Splash/StartOnboarding).
    /// </summary>
    public class SplashViewMediator : EaseThreadSafeBaseMediator
    {
        private readonly EaseAppInitializationManager _initializationManager;

        public SplashViewMediator(IMVCView view, IEaseViewManager viewManager, ILogger logger, IScheduledTasksManager scheduledTasksManager, IBaseAppState appState, IUIThreadDispatcher iUIThreadDispatcher, IUserFeedbackHelper userFeedbackHelperFactory, EaseAppInitializationManager initializationManager)
            : base(view, viewManager, logger, scheduledTasksManager, appState, iUIThreadDispatcher, userFeedbackHelperFactory)
        {
            _initializationManager = initializationManager;
        }

        protected override async Task ViewStarted(Dictionary<string, string> viewExtraData)
        {
            UpdateView(await _initializationManager.InitializeApp());
        }

        protected override async Task ProcessViewData(IViewValueObject data)
        {
            await base.ProcessViewData(data);

            var result = data as AppInitializationResultVO;
            if (result != null && result.Success)
            {
                await _actionViewManager.PerformAction(ViewEnumeration.Splash, result.LoggedIn ? EaseViewActions.LoggedIn : EaseViewActions.StartOnboarding);
            }
        }
    }
}
