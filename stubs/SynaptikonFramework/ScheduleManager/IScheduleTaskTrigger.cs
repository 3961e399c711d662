// Stands in for the framework's scheduled-task trigger interface.
namespace SynaptikonFramework.Schedulemanager.Interfaces
{
    /// <summary>
    /// Something that happened in the app; a task runs when a trigger equal to one of its own is set.
    /// Triggers compare by value.
    /// </summary>
    public interface IScheduleTaskTrigger
    {
    }
}
