// Stands in for the framework's attribution user-type configuration.
using System.Collections.Generic;
using Newtonsoft.Json;
using SQLite;
using SynaptikonFramework.Interfaces.Database;

namespace SynaptikonFramework.Xamarin.Database.Attribution
{
    /// <summary>
    /// The bundled map of attribution network to user type.
    /// </summary>
    public class AttributionUserTypeConfig : IVersioned
    {
        [JsonProperty("version")]
        public int Version { get; set; }

        [JsonProperty("userTypes")]
        public Dictionary<string, string> UserTypes { get; set; }
    }

    [Table("attribution_user_type")]
    public class AttributionUserTypeEntry
    {
        [PrimaryKey, Column("network")]
        public string Network { get; set; }

        [Column("user_type")]
        public string UserType { get; set; }
    }
}
