// Stands in for the framework's row of scheduled-task state.
using SQLite;

namespace SynaptikonFramework.Schedulemanager.Interfaces
{
    /// <summary>
    /// How often a task has run for a user, when it last ran (unix seconds) and whether it is done.
    /// </summary>
    [Table("scheduled_task_state")]
    public class ScheduledTaskState
    {
        [Column("task_key")]
        public string TaskKey { get; set; }

        [Column("uid")]
        public int UserId { get; set; }

        [Column("run_count")]
        public int RunCount { get; set; }

        [Column("last_run")]
        public long LastRun { get; set; }

        [Column("completed")]
        public bool Completed { get; set; }
    }
}
