/*
 * Carries a reminder time picked in the view, whether the selection is switched on, and which
 * notification it applies to. The notification type defaults to the mini-session daily reminder.
 */
using SynaptikonFramework.MVC;
using Ease.Model;

namespace Ease.Mediator.Customisation.ValueObjects
{
	public class TimeSelectedVO : IViewValueObject
	{
		public bool SelectionOn { get ; }
		public int Hours { get ; }
		public int Minutes { get; }
		public NotificationType NotificationType { get; set; }

		public string FormattedTimeString { 
			get { 
				// "D2" pads each part to at least two digits, so 7 hours and 5 minutes gives
				// "07:05". Values are not range-checked, so 125 hours gives "125:05".
				return Hours.ToString ("D2") + ":" + Minutes.ToString ("D2");
			}
		}

		public TimeSelectedVO (bool selectionOn, int hours, int minutes, NotificationType notificationType = NotificationType.MiniSessionDailyReminder)
		{
			SelectionOn = selectionOn;
			Hours = hours;
			Minutes = minutes;
			NotificationType = notificationType;
		}
	}
}
