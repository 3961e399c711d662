// Stands in for the framework's versioned-configuration interface.
namespace SynaptikonFramework.Interfaces.Database
{
    /// <summary>
    /// A configuration whose tables are rebuilt when its version grows.
    /// </summary>
    public interface IVersioned
    {
        int Version { get; }
    }
}
