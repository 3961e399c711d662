/*
 * Lets the user change session length, guidance level and a daily mini-session reminder, and loads
 * the current values for the customisation view. ViewStarted must run first: it reads the current
 * user id into _userId, which every later read and write uses, then gathers the length options,
 * the saved length and guidance, the reminder time and the balloon colour into one view object.
 * ProcessViewData matches the incoming value object by type and writes the change to statistics or
 * generic data storage, setting or cancelling the alarm for reminders. It then calls
 * trackValuesChanged, which re-reads all three settings and sends them as one tracking event.
 */
using System;
using System.Threading.Tasks;
using SynaptikonFramework.MVC;
using SynaptikonFramework.Database.Statistics;
using Ease.Mediator.Customisation.ValueObjects;
using Ease.Model;
using Ease.Interface;
using SynaptikonFramework.Interfaces.DebugLog;
using SynaptikonFramework.Schedulemanager.Interfaces;
using SynaptikonFramework.Xamarin.Feedback;
using Ease.Model.Statistics;
using System.Collections.Generic;
using SynaptikonFramework.Tracking;
using Ease.Model.Rhutine;
using Ease.Training;
using SynaptikonFramework.Database.GenericData;
using SynaptikonFramework.Interfaces.User;
using SynaptikonFramework.Interfaces.System;

namespace Ease.Mediator.Customisation
{
	public class CustomisationMediator: EaseThreadSafeBaseMediator
	{
        private readonly IStatisticsAccessor _statisticsAccessor;
        private readonly EaseAppConfigDatabaseAccessor _appConfigDatabaseAccessor;
        private readonly IUserManager _userManager;
        private readonly ISessionManager _sessionManager;
        private readonly IGenericDataAccessor _genericDatabaseAccessor;
        private readonly ITrackingManager _trackingManager;
        private readonly BaseAlarmManager _baseAlarmManager;

        /// <summary>
        /// Holds 0 until ViewStarted fills it, so writes made before that go to user id 0.
        /// </summary>
        private int _userId;

        protected int InstructionLevelVariations => 3;

        public CustomisationMediator(IMVCView view, IEaseViewManager viewManager, ILogger logger, IScheduledTasksManager scheduledTasksManager, IBaseAppState appState, IUserFeedbackHelper userFeedbackHelperFactory, EaseAppConfigDatabaseAccessor appConfigDatabaseAccessor, IStatisticsAccessor statisticsAccessor, IUserManager userManager, IGenericDataAccessor genericDatabaseAccessor, BaseAlarmManager baseAlarmManager, ITrackingManager trackingManager, SynaptikonFramework.Interfaces.System.IUIThreadDispatcher iUIThreadDispatcher, ISessionManager sessionManager) : base (view, viewManager, logger, scheduledTasksManager, appState, iUIThreadDispatcher, userFeedbackHelperFactory)
		{
            _appConfigDatabaseAccessor = appConfigDatabaseAccessor;
            _statisticsAccessor = statisticsAccessor;
            _userManager = userManager;
            _genericDatabaseAccessor = genericDatabaseAccessor;
            _baseAlarmManager = baseAlarmManager;
            _trackingManager = trackingManager;
            _sessionManager = sessionManager;
        }

        #region Overriden Mediator methods

        protected override async Task ProcessViewData(IViewValueObject data)
        {
            // Changes are stored only while the session state is neither Playing nor NotPlaying;
            // in those two states the data goes straight to the base class.
            if(_sessionManager.SessionState != SessionState.Playing && _sessionManager.SessionState != SessionState.NotPlaying)
            {
                // Each branch tries one value-object type with as; a failed cast yields null and
                // falls through to the next type, and an unmatched type writes nothing.
                ChangeSessionLengthVO newLengthData = data as ChangeSessionLengthVO;

                if (newLengthData != null)
                {
                    var sessionLength = StatisticFactory.SessionLength();
                    // The length is saved as text; ViewStarted and trackValuesChanged parse it
                    // back with Enum.TryParse into a SessionLength.
                    var savedValue = new StatisticValueVO(newLengthData.NewLength.ToString());

                    await _statisticsAccessor.ModifyStatistic(sessionLength, savedValue, _userId);

                    // trackValuesChanged reads from storage, so it must come after the awaited
                    // write to report the new value.
                    await trackValuesChanged();
                }
                else
                {
                    var changeSessionGuidance = data as ChangeSessionGuidanceVO;

                    if (changeSessionGuidance != null)
                    {
                        var instructionLevelStatistic = StatisticFactory.SessionInstructionLevel();
                        var savedValue = new StatisticValueVO(changeSessionGuidance.NewGuidance);

                        await _statisticsAccessor.ModifyStatistic(instructionLevelStatistic, savedValue, _userId);

                        await trackValuesChanged();
                    }
                    else
                    {
                        var timeSelected = data as TimeSelectedVO;

                        if (timeSelected != null)
                        {
                            string value = timeSelected.FormattedTimeString;

                            // When on, the alarm is set and the formatted time saved; when off,
                            // the alarm is cancelled and "NO_VALUE" saved, which readers treat as
                            // disabled.
                            if (timeSelected.SelectionOn)
                            {
                                _baseAlarmManager.SetAlarm(timeSelected.Hours, timeSelected.Minutes, timeSelected.NotificationType, true, true);
                                await _genericDatabaseAccessor.SetValue(new GenericDataTable(_userId, "keyMiniSessionReminderDailyTime", value));
                            }
                            else
                            {
                                await _baseAlarmManager.CancelAlarm(timeSelected.NotificationType);
                                await _genericDatabaseAccessor.SetValue(new GenericDataTable(_userId, "keyMiniSessionReminderDailyTime", "NO_VALUE"));
                            }

                            await trackValuesChanged();
                        }
                    }
                }
            }

            // Runs for every value object, whether or not one of the branches above handled it.
            await base.ProcessViewData(data);
        }

        protected override async Task ViewStarted(Dictionary<string, string> viewExtraData)
        {
            _userId = await _userManager.GetCurrntUserId(false);

            #region Get available values for the lengths in both seconds and minutes.

            // Indexes 0 to 3 hold the short, medium, long and longest configured lengths, in that
            // order.
            var sessionLengths = new int[4];

            var shortLength = await _appConfigDatabaseAccessor.GetSessionLength(EaseAppConfigDatabaseAccessor.SessionLength.session_length_short);
            sessionLengths[0] = shortLength;

            var mediumLength = await _appConfigDatabaseAccessor.GetSessionLength(EaseAppConfigDatabaseAccessor.SessionLength.session_length_medium);
            sessionLengths[1] = mediumLength;

            var longLength = await _appConfigDatabaseAccessor.GetSessionLength(EaseAppConfigDatabaseAccessor.SessionLength.session_length_long); 
            sessionLengths[2] = longLength;

            var maxLength = await _appConfigDatabaseAccessor.GetSessionLength(EaseAppConfigDatabaseAccessor.SessionLength.session_length_longest);
            sessionLengths[3] = maxLength;

            #endregion

            #region Get current session length and instruction level.

            StatisticValueVO savedLength = await _statisticsAccessor.GetValueForStatistic(StatisticFactory.SessionLength(), _userId);
            EaseAppConfigDatabaseAccessor.SessionLength tempLength;
            // If the text does not parse, TryParse leaves tempLength at the enum's zero value, and
            // that length is the one looked up.
            Enum.TryParse(savedLength.TextValue, out tempLength);

            var currentSessionLength = await _appConfigDatabaseAccessor.GetSessionLength(tempLength);
            var savedInstructionLevel = await _statisticsAccessor.GetValueForStatistic(StatisticFactory.SessionInstructionLevel(), _userId);
            var currentInstructionInt = savedInstructionLevel.IntValue;
            // The stored level is an integer mapped to three bands: below 34 short, 34 to 66
            // medium, 67 and up long. For 50 only the first check passes, giving medium; for 20
            // both pass and the second overrides it with short.
            var currentInstructionLevel = EaseAppConfigDatabaseAccessor.GuidanceLevel.guidance_long;
            if (currentInstructionInt < 67)
            {
                currentInstructionLevel = EaseAppConfigDatabaseAccessor.GuidanceLevel.guidance_medium;
            }
            if (currentInstructionInt < 34)
            {
                currentInstructionLevel = EaseAppConfigDatabaseAccessor.GuidanceLevel.guidance_short;
            }


            #endregion


            #region Get current Mini Session

            var value = await _genericDatabaseAccessor.GetValueForKey("keyMiniSessionReminderDailyTime", _userId);

            // A missing row and the "NO_VALUE" marker both count as no reminder; otherwise the
            // stored formatted time is passed to the view.
            bool isRunning = value != null && value.Value != "NO_VALUE";
            string time = string.Empty;

            if (isRunning)
            {
                time = value.Value;
            }

            var balloonValue = await _statisticsAccessor.GetValueForStatistic(StatisticFactory.BalloonColour(), _userId);
            int currentBalloonColour = 0;
            // Falls back to colour index 0 when no balloon statistic exists for the user.
            if (balloonValue.Exists) { currentBalloonColour = balloonValue.IntValue; }

            #endregion

            // Both casts expect _appState to be an EaseAppState and throw InvalidCastException
            // otherwise.
            UpdateView(new CustomisationLoadedVO(sessionLengths, currentSessionLength, currentInstructionLevel, isRunning, time, isInOnboarding: ((EaseAppState)_appState).IsInOnboarding, balloonColourIndex: currentBalloonColour, balloonColours: ((EaseAppState)_appState).BalloonColours));


        }
		#endregion

        /// <summary>
        /// Re-reads the saved length, instruction level and reminder state for _userId and sends
        /// them as a "p_personalisation" event; the level is sent as the raw integer, not the
        /// banded GuidanceLevel used in ViewStarted.
        /// </summary>
        private async Task trackValuesChanged()
        {
            StatisticValueVO savedLength = await _statisticsAccessor.GetValueForStatistic(StatisticFactory.SessionLength(), _userId);
            EaseAppConfigDatabaseAccessor.SessionLength tempLength;
            Enum.TryParse(savedLength.TextValue, out tempLength);
            var currentSessionLength = await _appConfigDatabaseAccessor.GetSessionLength(tempLength);

            var currentInstructionLevelStat = await _statisticsAccessor.GetValueForStatistic(StatisticFactory.SessionInstructionLevel(), _userId);
            var currentInstructionLevel = currentInstructionLevelStat.IntValue;

            var value = await _genericDatabaseAccessor.GetValueForKey("keyMiniSessionReminderDailyTime", _userId);
            bool isRunning = value != null && value.Value != "NO_VALUE";

            var dic = new Dictionary<string, object> { { "sessionLength", currentSessionLength }, { "instructionLevel", currentInstructionLevel }, { "miniSessionsEnabled", isRunning } };

            // The time is added only when the reminder is on, so a disabled reminder sends three
            // keys instead of four.
            if (isRunning)
            {
                dic.Add("miniSessionTime", value.Value);
            }

            // No event is sent if no tracking manager was injected.
            _trackingManager?.TrackEventWithValue("p_personalisation", dic);
        }
    }
}
