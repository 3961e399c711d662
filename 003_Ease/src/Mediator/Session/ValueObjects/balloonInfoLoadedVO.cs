/*
 * Carries the balloon colour index that the session detail mediator sends once the statistic is
 * loaded, defaulting to 0.
 */
using SynaptikonFramework.MVC;
namespace Ease.Mediator.Session.ValueObjects
{
    public class balloonInfoLoadedVO : IViewValueObject
    {
        public balloonInfoLoadedVO(int balloonIndexColour)
        {
            BalloonIndexColour = balloonIndexColour;
        }
        public int BalloonIndexColour { get; }
    }
}
