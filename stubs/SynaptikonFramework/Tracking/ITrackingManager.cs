// Stands in for the framework's analytics interfaces (SynaptikonFramework.Tracking).
using System.Collections.Generic;

namespace SynaptikonFramework.Tracking
{
    public interface IAdjustTrackingManager
    {
        void TrackAdjustEvent(string token);
    }

    public interface ITrackingManager : IAdjustTrackingManager
    {
        void TrackEvent(string name, Dictionary<string, string> parameters = null);

        void TrackEventWithValue(string name, Dictionary<string, object> values);

        void TrackEventWithIntValue(string name, Dictionary<string, int> values);

        void SetUserProperty(string name, string value);
    }

    public interface ITrackingManagerWithFacebook : ITrackingManager
    {
        void SetAdjustUserPropertiesToFirebase(string installReferrer);
    }

    /// <summary>
    /// Base of the app's list of event names.
    /// </summary>
    public class BaseTrackingEventTypes
    {
    }
}
