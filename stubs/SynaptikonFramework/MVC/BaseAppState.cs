// Stand-in for the framework's app-wide state base (SynaptikonFramework.MVC).
using SynaptikonFramework.Interfaces.DebugLog;
using SynaptikonFramework.Tracking;

namespace SynaptikonFramework.MVC
{
    public abstract class BaseAppState : IBaseAppState
    {
        protected readonly ILogger _logger;
        protected readonly ITrackingManager _trackingManager;

        protected BaseAppState(ILogger logger, ITrackingManager trackingManager)
        {
            _logger = logger;
            _trackingManager = trackingManager;
        }

        public bool IsInOnboarding { get; set; }

        public IMediator CurrentMediator { get; set; }
    }
}
