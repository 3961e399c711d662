// Stands in for the bridge library's campaign update task.
using System.Threading.Tasks;
using SynaptikonFramework.Interfaces.DebugLog;
using SynaptikonFramework.Interfaces.User;
using SynaptikonFramework.Schedulemanager;
using SynaptikonFramework.Schedulemanager.Enums;
using SynaptikonFramework.Schedulemanager.Interfaces;
using SynaptikonFramework.Schedulemanager.Triggers;
using SynaptikonFramework.Util;

namespace NNBridge.Tasks
{
    /// <summary>
    /// Fetches the campaigns when run, and again on a view change once `updateInterval` minutes
    /// have passed.
    /// </summary>
    public class UpdateBridgeTask<TView> : GenericScheduledTask
    {
        public delegate UpdateBridgeTask<TView> Factory(int updateInterval);

        private readonly BridgeManager<TView> _bridgeManager;
        private readonly int _updateInterval;

        public UpdateBridgeTask(ILogger logger, IScheduledTasksManagerStorage managerStorage, IUserManager userManager,
            BridgeManager<TView> bridgeManager, int updateInterval)
            : base(logger, managerStorage, userManager, ScheduledTaskMode.Session, int.MaxValue, 0, new IScheduleTaskTrigger[0])
        {
            _bridgeManager = bridgeManager;
            _updateInterval = updateInterval;
        }

        protected override bool IsTriggeredBy(IScheduleTaskTrigger value)
        {
            return value is ViewChangedTrigger<TView>;
        }

        public override async Task<bool> AsyncEvaluateTrigger(IScheduleTaskTrigger value)
        {
            return await base.AsyncEvaluateTrigger(value)
                && TimestampUtil.NowUnixTimestamp() - _lastRunTimestamp >= _updateInterval * 60;
        }

        public override void Run()
        {
            base.Run();
            _bridgeManager.UpdateCampaigns().ContinueWith(t =>
                _logger.LogMessage(LogLevel.Error, "Bridge update failed: " + t.Exception?.GetBaseException().Message),
                TaskContinuationOptions.OnlyOnFaulted);
        }
    }
}
