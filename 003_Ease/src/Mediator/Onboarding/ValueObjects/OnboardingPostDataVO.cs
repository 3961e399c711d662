/*
 * Carries the training-reminder card options from the onboarding mediator to the view; the array
 * reference is stored as passed, not copied.
 */
using SynaptikonFramework.MVC;
using SynaptikonFramework.Xamarin.MVC.Mediator;

namespace Ease.Mediator.Onboarding.ValueObjects
{
    public class OnboardingPostDataVO: IViewValueObject
    {
        public OnboardingPostDataVO(CardOptionVO[] trainingReminderTimes)
        {
            TrainingReminderTimes = trainingReminderTimes;
        }

        public CardOptionVO[] TrainingReminderTimes { get; private set; }

    }
}
