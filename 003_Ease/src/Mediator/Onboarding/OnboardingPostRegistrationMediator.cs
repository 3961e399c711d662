/*
 * Runs the post-registration onboarding step. When the view starts, it schedules a welcome trigger
 * for cross-product logins, turns off the app state's ShowMiniSession flag and sends four
 * training-reminder cards built from localised strings. When the view returns the user's choices,
 * it stores the training reminder and then the mini-session setting through RhutineManager, and
 * jumps to the session overview.
 */
using System;
using SynaptikonFramework.MVC;
using Ease.Mediator.Onboarding.ValueObjects;
using System.Threading.Tasks;
using System.Collections.Generic;
using Ease.Model.Rhutine;
using Ease.Model.Rhutine.ValueObjects;
using Ease.Training;
using SynaptikonFramework.Interfaces.Language;
using SynaptikonFramework.Xamarin.MVC.Mediator;
using Ease.Model;
using Ease.Interface;
using SynaptikonFramework.Interfaces.DebugLog;
using SynaptikonFramework.Schedulemanager.Interfaces;
using SynaptikonFramework.Xamarin.Feedback;
using SynaptikonFramework.Interfaces.System;
using Ease.Mediator.Customisation.ValueObjects;

namespace Ease.Mediator.Onboarding
{
    public class OnboardingPostRegistrationMediator: EaseBaseMediator
    {
        private RhutineManager _rhutineManager;
        private ILanguage _language;

        public OnboardingPostRegistrationMediator(IMVCView view, IEaseViewManager viewManager, ILogger logger, IScheduledTasksManager scheduledTasksManager, IBaseAppState appState, IUserFeedbackHelper userFeedbackHelperFactory, IUIThreadDispatcher iUIThreadDispatcher, RhutineManager rhutineManager, ILanguage language) : base(view, viewManager, logger, scheduledTasksManager, appState, iUIThreadDispatcher, userFeedbackHelperFactory)
        {
            _rhutineManager = rhutineManager;
            _language = language;
        }

        protected override async Task ProcessViewData(IViewValueObject data)
        {
            OnboardingValuesSetVO onboardingData = data as OnboardingValuesSetVO;

            // Any other value object skips straight to the base class.
            if(onboardingData != null)
            {
                // A selection of -1 means no reminder was picked, so the answer is stored as
                // disabled. The user id -1 stands for the current user.
                await _rhutineManager.SetTrainingReminderValue(new RhutineMorningAnswer(onboardingData.SelectedTrainingReminder, onboardingData.SelectedTrainingReminder != -1), -1);

                // The mini-session value is written whether it is on or off, so an earlier setting
                // is replaced either way.
                if (onboardingData.EnabledMinisession)
                {
                    await _rhutineManager.SetMiniSessionValue(new TimeSelectedVO(true, onboardingData.MiniSessionHour, onboardingData.MiniSessionMinute, NotificationType.MiniSessionDailyReminder));
                }
                else
                {
                    // When disabled, hour and minute are sent as 0 with the selection off.
                    await _rhutineManager.SetMiniSessionValue(new TimeSelectedVO(false, 0, 0, NotificationType.MiniSessionDailyReminder));
                }

                // The jump happens only after both awaited writes finish, using the Clear
                // transition.
                _viewManager.JumpToView(ViewEnumeration.SessionOverview, ViewMangerTansition.Clear);
            }

            await base.ProcessViewData(data);
        }

        protected override Task ViewStarted(Dictionary<string, string> viewExtraData)
        {
            // Only the presence of the key matters; its value is not read. viewExtraData must not
            // be null, or ContainsKey throws.
            if(viewExtraData.ContainsKey("crossproductLogin"))
            {
                _scheduledTasksManager.SetTrigger(new SynaptikonFramework.Schedulemanager.GenericScheduleTaskTrigger("showWelcome"));
            }

            ((EaseAppState)_appState).ShowMiniSession = false;

            #region Individual card values options

            // Each card takes its title and subtitle from the language strings keyed by the
            // constant combined with the card number 1 to 4, and its icon name from
            // "ic_training_reminder_" plus the same number; the array below keeps that order.
            CardOptionVO card1 = new CardOptionVO(_language.GetString(AppLanguageConstants.TrainingReminderSelectionTitle+1), _language.GetString(AppLanguageConstants.TrainingReminderSelectionSubtitle+1), "ic_training_reminder_"+1);
            CardOptionVO card2 = new CardOptionVO(_language.GetString(AppLanguageConstants.TrainingReminderSelectionTitle+2), _language.GetString(AppLanguageConstants.TrainingReminderSelectionSubtitle+2), "ic_training_reminder_"+2);
            CardOptionVO card3 = new CardOptionVO(_language.GetString(AppLanguageConstants.TrainingReminderSelectionTitle+3), _language.GetString(AppLanguageConstants.TrainingReminderSelectionSubtitle+3), "ic_training_reminder_"+3);
            CardOptionVO card4 = new CardOptionVO(_language.GetString(AppLanguageConstants.TrainingReminderSelectionTitle+4), _language.GetString(AppLanguageConstants.TrainingReminderSelectionSubtitle+4), "ic_training_reminder_"+4);

            CardOptionVO[] trainingReminderTimes = new[] { card1, card2, card3, card4 };

            #endregion

            // The view gets the cards before base.ViewStarted runs.
            UpdateView(new OnboardingPostDataVO(trainingReminderTimes));

            return base.ViewStarted(viewExtraData);
        }
    }
}
