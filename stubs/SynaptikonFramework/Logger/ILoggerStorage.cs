// Stands in for the framework's log store interface (SynaptikonFramework.Interfaces.DebugLog).
using System.Threading.Tasks;
using SynaptikonFramework.Interfaces.Database;

namespace SynaptikonFramework.Interfaces.DebugLog
{
    public interface ILoggerStorage : IDatabaseAccessor<IVersioned>
    {
        Task AddEntry(LogLevel level, string message);
    }
}
