// Stands in for the framework's log level (SynaptikonFramework.Interfaces.DebugLog).
namespace SynaptikonFramework.Interfaces.DebugLog
{
    /// <summary>
    /// One level list; the aliases cover every spelling the callers use.
    /// </summary>
    public enum LogLevel
    {
        Trace = 0,
        Verbose = 1,
        VERBOSE = Verbose,
        Debug = 2,
        LogDebug = Debug,
        Info = 3,
        Warn = 4,
        Warning = Warn,
        WARNING = Warn,
        Error = 5,
        ERROR = Error,
        Fatal = 6,
        Release = 7
    }
}
