/*
 * Builds a promoted purchase task through the injected factory delegate, waits for it to recover
 * its state, and only then registers it with the scheduled tasks manager. The interface gives
 * callers this as one asynchronous step.
 */
using System.Threading.Tasks;
using SynaptikonFramework.Schedulemanager.Interfaces;

namespace Ease.Schedulemanager.Tasks
{
    public interface IPromotedPurchaseTaskFactory
    {
        /// <summary>
        /// Adds a promoted purchase task, with its state recovered, to the scheduled tasks.
        /// </summary>
        Task AddPromotedPurchaseTask();
    }

    public class PromotedPurchaseTaskFactory : IPromotedPurchaseTaskFactory
    {
        private readonly PromotedPurchaseTask.Factory _factory;
        private readonly IScheduledTasksManager _scheduledTasksManager;

        public PromotedPurchaseTaskFactory(PromotedPurchaseTask.Factory factory, IScheduledTasksManager scheduledTasksManager)
        {
            _factory = factory;
            _scheduledTasksManager = scheduledTasksManager;
        }

        public async Task AddPromotedPurchaseTask()
        {
            var task = _factory();
            // Recovery is awaited before the task is added. If RecoverState throws, the exception
            // propagates and the task is never added.
            await task.RecoverState();
            _scheduledTasksManager.AddTask(task);
        }
    }
}
