// Stands in for the framework's rating prompt task.
using System.Threading.Tasks;
using SynaptikonFramework.Database.GenericData;
using SynaptikonFramework.Interfaces.DebugLog;
using SynaptikonFramework.Interfaces.RemoteConfig;
using SynaptikonFramework.Interfaces.User;
using SynaptikonFramework.MVC;
using SynaptikonFramework.Schedulemanager;
using SynaptikonFramework.Schedulemanager.Enums;
using SynaptikonFramework.Schedulemanager.Interfaces;
using SynaptikonFramework.Util;
using SynaptikonFramework.Xamarin.Feedback;
using SynaptikonFramework.Xamarin.Interfaces.Configuration;

namespace SynaptikonFramework.Xamarin.ScheduleManager.Tasks
{
    /// <summary>
    /// Asks the current screen to show the rating popup when triggered, at most once per
    /// interval (seconds) and never again once the user has given a rating.
    /// </summary>
    public class ShowRatingTask : GenericScheduledTask
    {
        protected readonly IBaseAppState _appState;
        protected readonly IGenericDataAccessor _genericDataAccessor;
        private readonly int _ratingRequestInterval;

        public ShowRatingTask(IRemoteConfiguration remoteConfiguration, IXamarinAppConfiguration appConfiguration,
            IBaseAppState appState, IUserManager userManager, IGenericDataAccessor genericDataAccessor, ILogger logger,
            IScheduledTasksManagerStorage managerStorage, IScheduleTaskTrigger[] triggers, int ratingRequestInterval)
            : base(logger, managerStorage, userManager, ScheduledTaskMode.Persistent, int.MaxValue, 0, triggers)
        {
            _appState = appState;
            _genericDataAccessor = genericDataAccessor;
            _ratingRequestInterval = ratingRequestInterval;
        }

        public override async Task<bool> AsyncEvaluateTrigger(IScheduleTaskTrigger value)
        {
            if (!await base.AsyncEvaluateTrigger(value))
            {
                return false;
            }
            if (_lastRunTimestamp != 0 && TimestampUtil.NowUnixTimestamp() - _lastRunTimestamp < _ratingRequestInterval)
            {
                return false;
            }
            var userId = await _userManager.GetCurrntUserId();
            var rating = await _genericDataAccessor.GetValueForKey(BaseUserFeedbackHelper.RATING_GIVEN_KEY, userId);
            return rating.Value == GenericDataTable.NO_VALUE;
        }

        public override void Run()
        {
            base.Run();
            _appState.CurrentMediator?.UpdateView(new ShowRatingPopupVO());
        }
    }
}
