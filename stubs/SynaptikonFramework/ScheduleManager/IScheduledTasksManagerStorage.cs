// Stands in for the framework's store of scheduled-task state.
using System.Threading.Tasks;

namespace SynaptikonFramework.Schedulemanager.Interfaces
{
    public interface IScheduledTasksManagerStorage
    {
        /// <summary>
        /// The stored state of a task for a user, or null.
        /// </summary>
        Task<ScheduledTaskState> LoadTaskState(string taskKey, int userId);

        Task SaveTaskState(ScheduledTaskState state);
    }
}
