// Stands in for the framework's store of scheduled-task state.
using System.Threading.Tasks;
using SQLite;
using SynaptikonFramework.Database;
using SynaptikonFramework.Interfaces.Database;
using SynaptikonFramework.Interfaces.DebugLog;
using SynaptikonFramework.Schedulemanager.Interfaces;

namespace SynaptikonFramework.Xamarin.Database.Schedulemanager
{
    public class ScheduledTasksDatabaseAccessor : BaseDatabaseAccessor<IVersioned>, IScheduledTasksManagerStorage, IVersioned
    {
        public ScheduledTasksDatabaseAccessor(IDatabase connection, ILogger logger) : base(connection, logger)
        {
        }

        public override string ConfigId => "ScheduledTasks";

        public int Version => 1;

        public Task<ScheduledTaskState> LoadTaskState(string taskKey, int userId)
        {
            return _connection.Table<ScheduledTaskState>().Where(s => s.TaskKey == taskKey && s.UserId == userId).FirstOrDefaultAsync();
        }

        public Task SaveTaskState(ScheduledTaskState state)
        {
            return _connection.InsertOrReplaceAsync(state);
        }

        protected override Task<bool> AllTablesExist()
        {
            return TableExists("scheduled_task_state");
        }

        protected override void DropTansaction(SQLiteConnection tran, int oldVersion, int newVersion)
        {
            tran.DropTable<ScheduledTaskState>();
        }

        protected override void CreateTansaction(SQLiteConnection tran, int oldVersion, int newVersion)
        {
            tran.Execute("CREATE TABLE IF NOT EXISTS scheduled_task_state (task_key varchar NOT NULL, uid integer NOT NULL, " +
                "run_count integer NOT NULL, last_run integer NOT NULL, completed integer NOT NULL, PRIMARY KEY (task_key, uid));");
        }

        protected override void InsertTansaction(SQLiteConnection tran, IVersioned config, int oldVersion, int newVersion)
        {
        }

        protected override Task<IVersioned> LoadConfig()
        {
            return Task.FromResult<IVersioned>(this);
        }
    }
}
