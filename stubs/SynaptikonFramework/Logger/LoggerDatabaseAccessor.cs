// Stands in for the framework's log store (SynaptikonFramework.Xamarin.Database.Logger).
using System.Threading.Tasks;
using SQLite;
using SynaptikonFramework.Database;
using SynaptikonFramework.Interfaces.Database;
using SynaptikonFramework.Interfaces.DebugLog;
using SynaptikonFramework.Util;

namespace SynaptikonFramework.Xamarin.Database.Logger
{
    [Table("log")]
    public class LogEntryTable
    {
        [PrimaryKey, AutoIncrement, Column("id")]
        public int Id { get; set; }

        [Column("timestamp")]
        public long Timestamp { get; set; }

        [Column("level")]
        public LogLevel Level { get; set; }

        [Column("message")]
        public string Message { get; set; }
    }

    public class LoggerDatabaseAccessor : BaseDatabaseAccessor<IVersioned>, ILoggerStorage, IVersioned
    {
        public LoggerDatabaseAccessor(IDatabase connection, ILogger logger) : base(connection, logger)
        {
        }

        public override string ConfigId => "Log";

        public int Version => 1;

        public Task AddEntry(LogLevel level, string message)
        {
            return _connection.ExecuteAsync("INSERT INTO log (timestamp, level, message) VALUES (?, ?, ?)", TimestampUtil.NowUnixTimestamp(), (int)level, message);
        }

        protected override Task<bool> AllTablesExist()
        {
            return TableExists("log");
        }

        protected override void DropTansaction(SQLiteConnection tran, int oldVersion, int newVersion)
        {
            tran.DropTable<LogEntryTable>();
        }

        protected override void CreateTansaction(SQLiteConnection tran, int oldVersion, int newVersion)
        {
            tran.CreateTable<LogEntryTable>();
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
