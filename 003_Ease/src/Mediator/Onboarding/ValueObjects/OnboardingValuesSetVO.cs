/*
 * Carries the user's onboarding answers back to the mediator: the chosen training reminder, where
 * -1 means none, and whether and when the daily mini session runs.
 */
using SynaptikonFramework.MVC;

namespace Ease.Mediator.Onboarding.ValueObjects
{
    public class OnboardingValuesSetVO: IViewValueObject
    {
        /// <summary>
        /// Only the reminder is required; omitted arguments leave mini sessions off at 0:00.
        /// </summary>
        public OnboardingValuesSetVO(int selectedTrainingReminder, bool enabledMinisession = false, int miniSessionHour = 0, int miniSessionMinute = 0)
        {
            SelectedTrainingReminder = selectedTrainingReminder;
            EnabledMinisession = enabledMinisession;
            MiniSessionHour = miniSessionHour;
            MiniSessionMinute = miniSessionMinute;
        }

        public int SelectedTrainingReminder { get; private set; }
        public bool EnabledMinisession { get; private set; }
        public int MiniSessionHour { get; private set; }
        public int MiniSessionMinute { get; private set; }
    }
}
