// Stands in for the framework's logger (NNDebugLog): standard error, the log table, and the server's log service while SendToNNServer is set.
using System;
using System.Threading.Tasks;
using SynaptikonFramework.Configuration.Api;
using SynaptikonFramework.Interfaces.DebugLog;
using SynaptikonFramework.Util;
using SynaptikonFramework.Xamarin.Interfaces.RestApi;

namespace NNDebugLog
{
    /// <summary>
    /// The store and the REST client are reached lazily, because both are built with a logger.
    /// Failures to store or post an entry are dropped.
    /// </summary>
    public class Logger : ILogger
    {
        private readonly Func<ILoggerStorage> _storage;
        private readonly Func<IRestAPIManager> _restAPIManager;

        public Logger(Func<ILoggerStorage> storage, Func<IRestAPIManager> restAPIManager)
        {
            _storage = storage;
            _restAPIManager = restAPIManager;
        }

        public bool SendToNNServer { get; set; }

        public void LogMessage(LogLevel level, string message)
        {
            Console.Error.WriteLine(DateTime.Now.ToString("HH:mm:ss.fff") + " [" + level + "] " + message);
            Drop(() => _storage().AddEntry(level, message));
            if (SendToNNServer)
            {
                var entry = new LogPostObject { Level = level.ToString(), Message = message, Timestamp = TimestampUtil.NowUnixTimestamp() };
                Drop(() => _restAPIManager().Post(AvailableServices.Log, null, entry));
            }
        }

        private static void Drop(Func<Task> action)
        {
            try
            {
                action().ContinueWith(t => t.Exception, TaskContinuationOptions.OnlyOnFaulted);
            }
            catch (Exception)
            {
            }
        }
    }
}
