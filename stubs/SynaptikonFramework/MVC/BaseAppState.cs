// Stand-in for the framework's app-wide state base (SynaptikonFramework.MVC).
using SynaptikonFramework.Interfaces.DebugLog;
using SynaptikonFramework.Tracking;

namespace SynaptikonFramework.MVC
{
    public abstract class BaseAppState : IBaseAppState
    {
        protected BaseAppState(ILogger logger, ITrackingManager trackingManager)
        {
        }

        public bool IsInOnboarding { get; set; }

        public IMediator CurrentMediator { get; set; }
    }
}
