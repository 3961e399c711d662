/*
 * View message for a failed session start, with a flag for whether missing internet was the cause.
 */
using SynaptikonFramework.MVC;

namespace Ease.Mediator.Session.ValueObjects
{
    public class SessionStartFailedVO : IViewValueObject
    {
        public bool NoInternet { get; }

        public SessionStartFailedVO(bool noInternet)
		{
            NoInternet = noInternet;
		}
	}
}
