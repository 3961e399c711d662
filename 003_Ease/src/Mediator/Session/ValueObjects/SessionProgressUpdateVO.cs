/*
 * Pairs a progress value with a session length; the session detail mediator both sends it to the
 * view and receives it from the view.
 */
using SynaptikonFramework.MVC;

namespace Ease.Mediator.Session.ValueObjects
{
    public class SessionProgressUpdateVO : IViewValueObject
    {
        public float Progress { get; }
        public int SessionLength { get; }
        public SessionProgressUpdateVO(float progress, int sessionLength)
        {
            Progress = progress;
            SessionLength = sessionLength;
        }
    }
}
