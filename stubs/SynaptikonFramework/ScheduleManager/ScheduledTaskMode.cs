// Stands in for the framework's scheduled-task modes.
namespace SynaptikonFramework.Schedulemanager.Enums
{
    public enum ScheduledTaskMode
    {
        /// <summary>
        /// The run count and the completed flag start afresh in each app session; the last run
        /// time is kept.
        /// </summary>
        Session,
        /// <summary>
        /// The run count, the completed flag and the last run time are kept across sessions.
        /// </summary>
        Persistent
    }
}
