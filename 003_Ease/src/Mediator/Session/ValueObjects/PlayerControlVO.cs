/*
 * View message naming one player command; the session mediator treats Toggle as pause when playing
 * and play when paused.
 */
using SynaptikonFramework.MVC;

namespace Ease.Mediator.Session.ValueObjects
{
    public class PlayerControlVO : IViewValueObject
	{ 
		public TYPE ControlType { get; }

		public PlayerControlVO(TYPE controlType)
		{
			ControlType = controlType;
		}

		public enum TYPE
		{
			Play, 
			Pause,
			Stop,
			Toggle
		}
	}
}
