// Stands in for the framework's log upload body (NNDebugLog).
namespace NNDebugLog
{
    /// <summary>
    /// One log entry as posted to the server's log service.
    /// </summary>
    public class LogPostObject
    {
        public string Level { get; set; }

        public string Message { get; set; }

        /// <summary>
        /// Unix seconds.
        /// </summary>
        public long Timestamp { get; set; }
    }
}
