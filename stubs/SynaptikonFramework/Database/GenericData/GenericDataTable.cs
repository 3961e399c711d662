// Stands in for the framework's key/value row.
using SQLite;

namespace SynaptikonFramework.Database.GenericData
{
    /// <summary>
    /// One value per user and key; user -1 holds values for every user.
    /// </summary>
    [Table("generic_data")]
    public class GenericDataTable
    {
        public const string NO_VALUE = "NO_VALUE";

        public GenericDataTable() { }

        public GenericDataTable(int userId, string key, string value)
        {
            UserId = userId;
            Key = key;
            Value = value;
        }

        [Column("uid")]
        public int UserId { get; set; }

        [Column("key")]
        public string Key { get; set; }

        [Column("value")]
        public string Value { get; set; }
    }
}
