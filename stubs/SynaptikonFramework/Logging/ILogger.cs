// Stands in for the framework's logger interface (SynaptikonFramework.Interfaces.DebugLog).
namespace SynaptikonFramework.Interfaces.DebugLog
{
    public interface ILogger
    {
        /// <summary>
        /// When set, logged messages are also posted to the server.
        /// </summary>
        bool SendToNNServer { get; set; }

        void LogMessage(LogLevel level, string message);
    }
}
