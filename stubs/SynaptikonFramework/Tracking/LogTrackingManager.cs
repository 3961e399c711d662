// Stands in for the analytics and attribution services, which cannot be had here: every event and user property goes to the log.
using System.Collections.Generic;
using System.Linq;
using SynaptikonFramework.Interfaces.DebugLog;

namespace SynaptikonFramework.Tracking
{
    public class LogTrackingManager : ITrackingManagerWithFacebook
    {
        private readonly ILogger _logger;

        public LogTrackingManager(ILogger logger)
        {
            _logger = logger;
        }

        public void TrackEvent(string name, Dictionary<string, string> parameters = null)
        {
            Log("event " + name, parameters?.ToDictionary(p => p.Key, p => (object)p.Value));
        }

        public void TrackEventWithValue(string name, Dictionary<string, object> values)
        {
            Log("event " + name, values);
        }

        public void TrackEventWithIntValue(string name, Dictionary<string, int> values)
        {
            Log("event " + name, values?.ToDictionary(p => p.Key, p => (object)p.Value));
        }

        public void SetUserProperty(string name, string value)
        {
            Log("user property " + name + " = " + value, null);
        }

        public void TrackAdjustEvent(string token)
        {
            Log("adjust event " + token, null);
        }

        public void SetAdjustUserPropertiesToFirebase(string installReferrer)
        {
            Log("adjust user properties from " + installReferrer, null);
        }

        private void Log(string text, Dictionary<string, object> values)
        {
            if (values != null && values.Count > 0)
            {
                text += " {" + string.Join(", ", values.Select(v => v.Key + ": " + v.Value)) + "}";
            }
            _logger.LogMessage(LogLevel.Info, "Tracking: " + text);
        }
    }
}
