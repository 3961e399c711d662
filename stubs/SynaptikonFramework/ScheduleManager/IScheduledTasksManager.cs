// Stands in for the framework's scheduled-task manager interface.
using System.Threading.Tasks;

namespace SynaptikonFramework.Schedulemanager.Interfaces
{
    public interface IScheduledTasksManager
    {
        void Init();

        void OnUserChanged();

        /// <summary>
        /// Runs every task the trigger fires, each after its delay; the returned task ends when
        /// they have run.
        /// </summary>
        Task SetTrigger(IScheduleTaskTrigger trigger);

        /// <summary>
        /// Adds a task, replacing a task with the same key.
        /// </summary>
        void AddTask(GenericScheduledTask task);

        void RemoveTask(GenericScheduledTask task);
    }
}
