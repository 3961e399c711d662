// Stands in for the framework's welcome message task.
using SynaptikonFramework.Interfaces.DebugLog;
using SynaptikonFramework.Interfaces.User;
using SynaptikonFramework.MVC;
using SynaptikonFramework.Schedulemanager;
using SynaptikonFramework.Schedulemanager.Enums;
using SynaptikonFramework.Schedulemanager.Interfaces;

namespace SynaptikonFramework.Xamarin.ScheduleManager.Tasks
{
    /// <summary>
    /// Asks the current screen to show the welcome popup, once per user.
    /// </summary>
    public class ShowWelcomeMessageTask : GenericScheduledTask
    {
        public delegate ShowWelcomeMessageTask Factory(params IScheduleTaskTrigger[] triggers);

        private readonly IBaseAppState _appState;

        public ShowWelcomeMessageTask(ILogger logger, IScheduledTasksManagerStorage managerStorage, IUserManager userManager,
            IBaseAppState appState, IScheduleTaskTrigger[] triggers)
            : base(logger, managerStorage, userManager, ScheduledTaskMode.Persistent, 1, 0, triggers)
        {
            _appState = appState;
        }

        public override void Run()
        {
            base.Run();
            _appState.CurrentMediator?.UpdateView(new ShowWelcomePopupVO());
        }
    }

    /// <summary>
    /// Asks the view to show the welcome popup (welcome_popup_* texts); the view answers
    /// with CloseWelcomePopupVO.
    /// </summary>
    public class ShowWelcomePopupVO : IViewValueObject
    {
    }
}
