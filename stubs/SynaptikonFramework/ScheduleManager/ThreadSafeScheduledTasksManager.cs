// Stands in for the framework's scheduled-task manager.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using SynaptikonFramework.Interfaces.DebugLog;
using SynaptikonFramework.Schedulemanager.Interfaces;

namespace SynaptikonFramework.Schedulemanager
{
    /// <summary>
    /// Keeps the tasks (added from any thread) and runs those a trigger fires. Triggers are
    /// evaluated one at a time, so a task cannot pass its run limit twice; a task waiting for its
    /// delay is not evaluated again until it has run.
    /// </summary>
    public class ThreadSafeScheduledTasksManager : IScheduledTasksManager
    {
        protected readonly ILogger _logger;
        private readonly List<GenericScheduledTask> _tasks = new List<GenericScheduledTask>();
        private readonly HashSet<GenericScheduledTask> _waiting = new HashSet<GenericScheduledTask>();
        private readonly SemaphoreSlim _evaluation = new SemaphoreSlim(1, 1);

        public ThreadSafeScheduledTasksManager(ILogger logger)
        {
            _logger = logger;
        }

        public virtual void Init()
        {
        }

        /// <summary>
        /// Tasks load the new user's state when they are next evaluated; tasks added again for the
        /// new user replace the old ones by their key.
        /// </summary>
        public virtual void OnUserChanged()
        {
        }

        public void AddTask(GenericScheduledTask task)
        {
            lock (_tasks)
            {
                foreach (var old in _tasks.Where(t => t.TaskKey == task.TaskKey && t != task).ToList())
                {
                    old.Dispose();
                    _tasks.Remove(old);
                }
                if (!_tasks.Contains(task))
                {
                    _tasks.Add(task);
                }
            }
        }

        public void RemoveTask(GenericScheduledTask task)
        {
            lock (_tasks)
            {
                _tasks.Remove(task);
            }
        }

        public async Task SetTrigger(IScheduleTaskTrigger trigger)
        {
            GenericScheduledTask[] tasks;
            lock (_tasks)
            {
                _tasks.RemoveAll(t => t.IsDisposed);
                tasks = _tasks.OrderByDescending(t => t.Priority).ToArray();
            }
            var runs = new List<Task>();
            await _evaluation.WaitAsync();
            try
            {
                foreach (var task in tasks)
                {
                    lock (_waiting)
                    {
                        if (_waiting.Contains(task))
                        {
                            continue;
                        }
                    }
                    try
                    {
                        if (!await task.AsyncEvaluateTrigger(trigger))
                        {
                            continue;
                        }
                    }
                    catch (Exception e)
                    {
                        _logger?.LogMessage(LogLevel.Error, task.TaskKey + ": evaluating " + trigger + " failed: " + e.Message);
                        continue;
                    }
                    if (task.Delay > 0)
                    {
                        lock (_waiting)
                        {
                            _waiting.Add(task);
                        }
                        runs.Add(RunAfterDelay(task));
                    }
                    else
                    {
                        runs.Add(RunTask(task));
                    }
                }
            }
            finally
            {
                _evaluation.Release();
            }
            await Task.WhenAll(runs);
        }

        private async Task RunAfterDelay(GenericScheduledTask task)
        {
            await Task.Delay(TimeSpan.FromSeconds(task.Delay));
            await RunTask(task);
            lock (_waiting)
            {
                _waiting.Remove(task);
            }
        }

        private async Task RunTask(GenericScheduledTask task)
        {
            if (task.IsDisposed)
            {
                return;
            }
            try
            {
                _logger?.LogMessage(LogLevel.Verbose, "Running scheduled task " + task.TaskKey);
                task.Run();
                await task.StateSaved;
            }
            catch (Exception e)
            {
                _logger?.LogMessage(LogLevel.Error, task.TaskKey + ": run failed: " + e.Message);
            }
        }
    }
}
