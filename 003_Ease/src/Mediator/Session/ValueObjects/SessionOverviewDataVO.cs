/*
 * Immutable bundle of what the session overview shows: animation name, detailed progress, title,
 * colour, balloon index and change flags. Every value is fixed in the constructor; only Tags is
 * computed.
 */
using Ease.Progress.Model;
using SynaptikonFramework.MVC;

namespace Ease.Mediator.Session.ValueObjects
{
    public class SessionOverviewDataVO : IViewValueObject
	{
		public SessionOverviewDataVO(string lottieSessionAnimation, 
			TrainingDetailedProgressVO progressData, 
			string trainingTitle, 
			bool changedTraining, 
			bool changedLottieAnimation, 
			int gradientColor, 
			bool showWelcomePopup, 
            int balloonIndex,
            bool changedSession,
            int newSessionId)
		{
			LottieSessionAnimation = lottieSessionAnimation;
			ProgressData = progressData;
			TrainingTitle = trainingTitle;
			ChangedTraining = changedTraining;
			ChangedLottieAnimation = changedLottieAnimation;
			GradientColor = gradientColor;
		    // The showWelcomePopup argument is stored as IsInOnboarding; both names refer to the
		    // same value.
		    IsInOnboarding = showWelcomePopup;
		    BalloonIndex = balloonIndex;
		    ChangedSession = changedSession;
		    NewSessionId = newSessionId;
        }
		public string LottieSessionAnimation { get; }
		public TrainingDetailedProgressVO ProgressData { get; }
		/// <summary>
		/// Read from ProgressData on each access, so a null progress object makes this getter
		/// throw.
		/// </summary>
		public string[] Tags => ProgressData.Tags;
		public string TrainingTitle { get; }
		public bool ChangedTraining { get; }
		public bool ChangedLottieAnimation { get; }
		public int GradientColor { get; }
		public bool IsInOnboarding { get; }
        public int BalloonIndex { get; }
        public bool ChangedSession { get; }
        public int NewSessionId { get; }
    }
}
