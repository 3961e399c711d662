/*
 * Immutable view message carrying a balloon colour number, set once in the constructor.
 */
using SynaptikonFramework.MVC;

namespace Ease.Mediator.Session.ValueObjects
{
    public class BalloonColourChangedVO : IViewValueObject
    {
        public int BalloonColour { get; }
        public BalloonColourChangedVO(int balloonColour)
        {
            BalloonColour = balloonColour;
        }
    }
}
