/*
 * Data-free view message; its type alone is the signal.
 */
using SynaptikonFramework.MVC;

namespace Ease.Mediator.Session.ValueObjects
{
    public class SessionStoppedToSoonVO : IViewValueObject
    {
        public SessionStoppedToSoonVO()
        {
        }
    }
}
