// Stands in for the framework's scheduled task.
using System;
using System.Linq;
using System.Threading.Tasks;
using SynaptikonFramework.Interfaces.DebugLog;
using SynaptikonFramework.Interfaces.User;
using SynaptikonFramework.Schedulemanager.Enums;
using SynaptikonFramework.Schedulemanager.Interfaces;
using SynaptikonFramework.Util;

namespace SynaptikonFramework.Schedulemanager
{
    /// <summary>
    /// A task the manager runs when one of its triggers is set, at most `times` times, `delay`
    /// seconds after the trigger. Its run count, last run and completed flag are kept per user.
    /// </summary>
    public class GenericScheduledTask : IDisposable
    {
        protected readonly ILogger _logger;
        protected readonly IScheduledTasksManagerStorage _managerStorage;
        protected readonly IUserManager _userManager;
        protected readonly IScheduleTaskTrigger[] _triggers;
        protected readonly ScheduledTaskMode _mode;
        protected readonly int _times;
        protected object _data;
        protected bool _isCompleted;
        protected int _runCount;
        /// <summary>
        /// Unix seconds; 0 means never run.
        /// </summary>
        protected long _lastRunTimestamp;

        private int _stateUserId = int.MinValue;
        private Task _stateSaved = Task.CompletedTask;

        public GenericScheduledTask(ILogger logger, IScheduledTasksManagerStorage managerStorage, IUserManager userManager,
            ScheduledTaskMode mode, int times, int delay, IScheduleTaskTrigger[] triggers, object data = null,
            int priority = 0, int contentType = 0, int campaignId = 0)
        {
            _logger = logger;
            _managerStorage = managerStorage;
            _userManager = userManager;
            _mode = mode;
            _times = times;
            Delay = delay;
            _triggers = triggers ?? new IScheduleTaskTrigger[0];
            _data = data;
            Priority = priority;
            ContentType = contentType;
            CampaignId = campaignId;
        }

        /// <summary>
        /// Seconds between the trigger and the run.
        /// </summary>
        public int Delay { get; }

        public int Priority { get; }

        public int ContentType { get; }

        public int CampaignId { get; }

        public bool IsDisposed { get; private set; }

        /// <summary>
        /// Names the task's stored state.
        /// </summary>
        public virtual string TaskKey => GetType().Name + "_" + CampaignId;

        /// <summary>
        /// Ends when the state of the last run is stored.
        /// </summary>
        public Task StateSaved => _stateSaved;

        /// <summary>
        /// Loads the current user's stored state.
        /// </summary>
        public async Task RecoverState()
        {
            var userId = await _userManager.GetCurrntUserId();
            var state = await _managerStorage.LoadTaskState(TaskKey, userId);
            _lastRunTimestamp = state?.LastRun ?? 0;
            bool keep = _mode == ScheduledTaskMode.Persistent && state != null;
            _runCount = keep ? state.RunCount : 0;
            _isCompleted = keep && state.Completed;
            _stateUserId = userId;
        }

        /// <summary>
        /// True when a user is logged in, the trigger is one of the task's, the task is not completed
        /// and has run fewer than `times` times for that user.
        /// </summary>
        public virtual async Task<bool> AsyncEvaluateTrigger(IScheduleTaskTrigger value)
        {
            if (IsDisposed || !IsTriggeredBy(value))
            {
                return false;
            }
            var userId = await _userManager.GetCurrntUserId();
            if (userId == -1)
            {
                return false;
            }
            if (userId != _stateUserId)
            {
                await RecoverState();
            }
            return !_isCompleted && _runCount < _times;
        }

        protected virtual bool IsTriggeredBy(IScheduleTaskTrigger value)
        {
            return _triggers.Contains(value);
        }

        /// <summary>
        /// Counts the run and stores the state.
        /// </summary>
        public virtual void Run()
        {
            _runCount++;
            _lastRunTimestamp = TimestampUtil.NowUnixTimestamp();
            if (_runCount >= _times)
            {
                _isCompleted = true;
            }
            _stateSaved = SaveState();
        }

        private async Task SaveState()
        {
            try
            {
                await _managerStorage.SaveTaskState(new ScheduledTaskState
                {
                    TaskKey = TaskKey,
                    UserId = _stateUserId,
                    RunCount = _runCount,
                    LastRun = _lastRunTimestamp,
                    Completed = _isCompleted
                });
            }
            catch (Exception e)
            {
                _logger?.LogMessage(LogLevel.Error, TaskKey + ": state not stored: " + e.Message);
            }
        }

        /// <summary>
        /// The manager drops a disposed task.
        /// </summary>
        public void Dispose()
        {
            IsDisposed = true;
        }
    }
}
