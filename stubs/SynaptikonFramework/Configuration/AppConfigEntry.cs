// Stands in for the framework's app configuration row.
using SQLite;

namespace SynaptikonFramework.Configuration
{
    [Table("app_config")]
    public class AppConfigEntry
    {
        [PrimaryKey, Column("key")]
        public string Key { get; set; }

        [Column("value")]
        public string Value { get; set; }
    }
}
