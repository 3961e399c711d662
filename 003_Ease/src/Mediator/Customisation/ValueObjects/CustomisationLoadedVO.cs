/*
 * Immutable snapshot of the loaded customisation settings, passed to the view. It holds the
 * available and current session lengths, the current guidance level, the mini-session reminder
 * flag and time, whether onboarding is running, and the balloon colours with the selected index.
 * The arrays are stored by reference, so later changes made to them by the caller show through.
 */
using SynaptikonFramework.MVC;
using Ease.Model;

namespace Ease.Mediator.Customisation.ValueObjects
{
	public class CustomisationLoadedVO : IViewValueObject
	{
		public int[] SessionLengths { get ; }
		public int CurrentSessionLength { get ; }
		public EaseAppConfigDatabaseAccessor.GuidanceLevel CurrentGuidance { get ; }
		public bool MiniSessionsEnabled { get ; } 
		public string MiniSessionsTime { get ; }
		public bool IsInOnboarding { get ; }

		public int SelectedBalloonColourIndex { get; }
		public int[] BalloonColours { get; }

		public int[] GuidanceLevels { get ; }

		/// <summary>
		/// Arguments are assigned in order to the matching properties. GuidanceLevels is not a
		/// parameter here.
		/// </summary>
		public CustomisationLoadedVO (int[] sessionLengths, int currentSessionLength, EaseAppConfigDatabaseAccessor.GuidanceLevel currentGuidance, bool miniSessionsEnabled, string miniSessionsTime, bool isInOnboarding, int balloonColourIndex, int[] balloonColours )
		{
			SessionLengths = sessionLengths;
			CurrentSessionLength = currentSessionLength;
			CurrentGuidance = currentGuidance;
			MiniSessionsEnabled = miniSessionsEnabled;
			MiniSessionsTime = miniSessionsTime;
			IsInOnboarding = isInOnboarding;
			SelectedBalloonColourIndex = balloonColourIndex;
			BalloonColours = balloonColours;
		}
	}
}
