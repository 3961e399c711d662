// Stands in for the framework's bundled app configuration.
using Newtonsoft.Json;
using SynaptikonFramework.Interfaces.Database;

namespace SynaptikonFramework.Configuration
{
    /// <summary>
    /// The app's bundled configuration; apps derive from it to add their own values.
    /// </summary>
    public class LocalAppConfigJSON : IVersioned
    {
        public LocalAppConfigJSON()
        {
        }

        [JsonProperty(PropertyName = "version")]
        public int Version { get; set; }
    }
}
