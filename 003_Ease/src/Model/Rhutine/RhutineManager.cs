/*
 * Runs a short question sequence after trainings and turns the answers into stored reminder
 * settings and alarms. CheckRhutine looks at the stored per-user state and the last training. From
 * these it either marks the sequence finished, asks the mini-session question, or asks the morning
 * question. Questions leave the class only through RhutineQuestionEvent. ProcessRhutineAnswer
 * reacts to the answer's runtime type: the morning answer marks the sequence finished and raises
 * the night question, and an enabled night answer raises a closing thank-you. Each setting lives
 * under its own generic data key, where "NO_VALUE" means unset, and CheckAllNotifications rebuilds
 * every alarm from those keys.
 */
using System;
using System.Threading.Tasks;
using System.Collections.Generic;
using Ease.Mediator.Customisation.ValueObjects;
using SynaptikonFramework.Database.GenericData;
using Ease.Progress;
using Ease.Progress.Model;
using Ease.Training;
using SynaptikonFramework.Interfaces.Language;
using Ease.Model.Rhutine.ValueObjects;
using Ease.Model;
using Ease.Model.Tracking;
using SynaptikonFramework.Interfaces.User;
using SynaptikonFramework.Tracking;
using SynaptikonFramework.Interfaces.DebugLog;
using System.Globalization;

namespace Ease.Model.Rhutine
{
    public class RhutineManager
    {
        /// <summary>
        /// Raised with each question to show. With no subscriber the question is dropped, but any
        /// state already written stays written.
        /// </summary>
        public event AskBaseRhutineQuestion RhutineQuestionEvent;
        public delegate void AskBaseRhutineQuestion(BaseRhutineQuestion question);

        private readonly ITrainingManager _trainingManager;
        private readonly SessionProgressDatabaseAccessor _sessionProgressDatabaseAccessor;
        private readonly IGenericDataAccessor _genericDatabaseAccessor;
        private readonly ILanguage _language;
        private readonly BaseAlarmManager _baseAlarmManager;
        private readonly IUserManager _userManager;
        private readonly ITrackingManager _trackingManager;
        private readonly ILogger _logger;

        /// <summary>
        /// Training id compared with the last training in CheckRhutine. When it was finished after
        /// a push, the morning question is raised.
        /// </summary>
        public const int MiniSessionTrainingId = 8;

        /// <summary>
        /// Generic data key whose value is a RhutineState stored as integer text, such as "1" or
        /// "1000", or "NO_VALUE" before anything is written.
        /// </summary>
        private const string RhutineFinishedDatabaseKey = "RhutineFinished";

        /// <summary>
        /// Values are written as GetHashCode().ToString(). For an int-backed enum this gives the
        /// numeric value, so RhutineFinished is stored as "1000".
        /// </summary>
        public enum RhutineState
        {
            Unknown = 0,
            AskedMiniSessionQuestion = 1,
            AskedMorningAnswer = 2,
            RhutineFinished = 1000
        };

        public RhutineManager(ITrainingManager trainingManager, SessionProgressDatabaseAccessor sessionProgressDatabaseAccessor, 
            ILanguage language, IGenericDataAccessor genericDataAccessor, BaseAlarmManager baseAlarmManager, IUserManager userManager,
            ITrackingManager trackingManager, ILogger logger)
        {
            _trainingManager = trainingManager;
            _sessionProgressDatabaseAccessor = sessionProgressDatabaseAccessor;
            _language = language;
            _genericDatabaseAccessor = genericDataAccessor;
            _baseAlarmManager = baseAlarmManager;
            _userManager = userManager;
            _trackingManager = trackingManager;
            _logger = logger;
        }

        /// <summary>
        /// Acts only while the stored state is not finished. An unset state becomes finished at
        /// once in two cases: the last training is neither the first free training nor the
        /// mini-session training, or it is the first free training with MaxReachedPosition above 2.
        /// An unset state with the first free training at position 2 becomes
        /// AskedMiniSessionQuestion. Otherwise the morning question is raised only after a
        /// push-triggered mini-session training. Example: with an unset state and the first free
        /// training at position 1, no branch matches, so the decision waits for a later call.
        /// </summary>
        public async Task CheckRhutine(int lastTrainingId, int userId, bool checkedAfterPush = false)
        {
            GenericDataTable rhutineFinished = await _genericDatabaseAccessor.GetValueForKey(RhutineFinishedDatabaseKey, userId);

            if(rhutineFinished.Value != RhutineState.RhutineFinished.GetHashCode().ToString())
            {
                // MaxReachedPosition from this record decides between finishing, asking, and
                // waiting for the first free training.
                TrainingDetailedProgressVO progress = await _sessionProgressDatabaseAccessor.GetTrainingDetailedInfo(userId, lastTrainingId, true);

                int firstFreeTrainingId = await _trainingManager.GetFirstFreeTrainingId();

                if(rhutineFinished.Value == "NO_VALUE" && ((lastTrainingId != firstFreeTrainingId && lastTrainingId != MiniSessionTrainingId) || (lastTrainingId == firstFreeTrainingId && progress.MaxReachedPosition > 2)))
                {
                    rhutineFinished.Value = RhutineState.RhutineFinished.GetHashCode().ToString();
                    await _genericDatabaseAccessor.SetValue(rhutineFinished);
                }
                else
                {
                    if (lastTrainingId == firstFreeTrainingId && rhutineFinished.Value == "NO_VALUE" && progress.MaxReachedPosition == 2)
                    {
                        // The state is saved before the event fires, so this branch cannot ask the
                        // mini-session question a second time, even if no listener showed it.
                        rhutineFinished.Value = RhutineState.AskedMiniSessionQuestion.GetHashCode().ToString();
                        await _genericDatabaseAccessor.SetValue(rhutineFinished);

                        if (RhutineQuestionEvent != null)
                        {
                            RhutineQuestionEvent(new BaseRhutineQuestion(_language.GetString(AppLanguageConstants.RhutineAskMiniSessionTitle),
                                                                   _language.GetString(AppLanguageConstants.RhutineAskMiniSessionDescription),
                                                                   _language.GetString(AppLanguageConstants.RhutineAskMiniSessionToggleText),
                                                                   BaseRhutineQuestion.RhutineQuestionType.AskMiniSession));
                        }
                    } 
                    else
                    {
                        
                        if (lastTrainingId == MiniSessionTrainingId && checkedAfterPush)
                        {
                            if (RhutineQuestionEvent != null)
                            {
                                // Option texts come from the option key with 1, 2 and 3 appended.
                                // The choice comes back as a RhutineMorningAnswer, whose AnswerId
                                // setMorningInfoAlarm turns into an hour.
                                RhutineQuestionEvent(new RhutineMorningQuestion(_language.GetString(AppLanguageConstants.RhutineMorningOptionTitle),
                                                                     _language.GetString(AppLanguageConstants.RhutineMorningOptionDescription),
                                                                     new string[] { _language.GetString(AppLanguageConstants.RhutineMorningOption + "1"), _language.GetString(AppLanguageConstants.RhutineMorningOption + "2"), _language.GetString(AppLanguageConstants.RhutineMorningOption + "3") }));
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Picks a branch by the answer's runtime type. Any other BaseRhutineAnswer is ignored.
        /// </summary>
        public async Task ProcessRhutineAnswer(BaseRhutineAnswer answer, int userId)
        {
            if (answer is RhutineMiniSessionAnswer)
            {
                RhutineMiniSessionAnswer miniSession = answer as RhutineMiniSessionAnswer;
                TimeSelectedVO timeVO = miniSession.TimeSelected;
                string formattedTime = timeVO.FormattedTimeString;
                
                if (timeVO.SelectionOn)
                {
                    _trackingManager?.TrackEventWithValue(TrackingEventTypes.RHUTINE_MINISESSION_DECISION, new Dictionary<string, object> { { "state", true }, { "time", formattedTime } });
                    // Uses the default flags, which are both true, the same values the explicit
                    // calls elsewhere pass.
                    _baseAlarmManager.SetAlarm(timeVO.Hours, timeVO.Minutes, NotificationType.MiniSessionDailyReminder);
                    await _genericDatabaseAccessor.SetValue(new GenericDataTable(userId, "keyMiniSessionReminderDailyTime", formattedTime));
                }
                else
                {
                    _trackingManager?.TrackEventWithValue(TrackingEventTypes.RHUTINE_MINISESSION_DECISION, new Dictionary<string, object> { { "state", false }, { "time", formattedTime } });
                    await _genericDatabaseAccessor.SetValue(new GenericDataTable(userId, "keyMiniSessionReminderDailyTime", "NO_VALUE"));
                }
            }
            else if(answer is RhutineMorningAnswer)
            {
                RhutineMorningAnswer morningAnswer = answer as RhutineMorningAnswer;

                // The sequence is marked finished before the reminder is saved and the night
                // question raised. A later CheckRhutine therefore does nothing, even if the night
                // question is never answered.
                GenericDataTable rhutineFinished = await _genericDatabaseAccessor.GetValueForKey(RhutineFinishedDatabaseKey, userId);
                rhutineFinished.Value = RhutineState.RhutineFinished.GetHashCode().ToString();
                await _genericDatabaseAccessor.SetValue(rhutineFinished);

                await SetTrainingReminderValue(morningAnswer, userId);


                if(RhutineQuestionEvent != null)
                {
                    RhutineQuestionEvent(new BaseRhutineQuestion(_language.GetString(AppLanguageConstants.RhutineNightOptionTitle),
                        _language.GetString(AppLanguageConstants.RhutineNightOptionDescription),
                        _language.GetString(AppLanguageConstants.RhutineNightOptionToggleText),
                        BaseRhutineQuestion.RhutineQuestionType.AskNightReminder));
                }
            }
            else if(answer is RhutineNightAnswer)
            {
                TimeSelectedVO timeVO = (answer as RhutineNightAnswer).TimeSelected;

                await SetRhutineNightValue(timeVO, userId);

                // The thank-you is shown only when a bedtime was enabled. Declining the night
                // reminder ends the sequence without a closing question.
                if (timeVO.SelectionOn && RhutineQuestionEvent != null)
                {
                    RhutineQuestionEvent(new BaseRhutineQuestion(_language.GetString(AppLanguageConstants.RhutineFinishedThankYouTitle),
                        _language.GetString(AppLanguageConstants.RhutineFinishedThankYouContent),
                        _language.GetString(AppLanguageConstants.RhutineFinishedThankYouButton),
                        BaseRhutineQuestion.RhutineQuestionType.Finished));
                }
            }
        }

        /// <summary>
        /// A userId of -1 means the current user is looked up. An enabled answer with an AnswerId
        /// other than -1 schedules the training reminder and stores the id as text. Anything else
        /// cancels that reminder and stores "NO_VALUE", which GetRhutineMorningValue reads back as
        /// -1.
        /// </summary>
        public async Task SetTrainingReminderValue(RhutineMorningAnswer morningAnswer, int userId = -1)
        {
            if (userId == -1)
            {
                userId = await _userManager.GetCurrntUserId(false);
            }

            if (morningAnswer.On && morningAnswer.AnswerId != -1)
            {
                setMorningInfoAlarm(morningAnswer.AnswerId);
                _trackingManager?.TrackEventWithValue(TrackingEventTypes.RHUTINE_MORNING_DECISION, new Dictionary<string, object> { { "state", true }, { "decision", morningAnswer.AnswerId } });
                await _genericDatabaseAccessor.SetValue(new GenericDataTable(userId, "keyTrainingMorningNotification", morningAnswer.AnswerId.ToString()));
            }
            else
            {
                _trackingManager?.TrackEventWithValue(TrackingEventTypes.RHUTINE_MORNING_DECISION, new Dictionary<string, object> { { "state", false } });
                await _baseAlarmManager?.CancelAlarm(NotificationType.TrainingReminder);
                await _genericDatabaseAccessor.SetValue(new GenericDataTable(userId, "keyTrainingMorningNotification", "NO_VALUE"));
            }
        }

        /// <summary>
        /// Rebuilds the saved mini-session setting. "NO_VALUE" gives an off selection at 0:00;
        /// otherwise the text is parsed, so "07:30" gives on, 7 and 30.
        /// </summary>
        public async Task<TimeSelectedVO> GetMiniSessionValue()
        {
            int userId = await _userManager.GetCurrntUserId(false);
            GenericDataTable miniSessionTimeStored = await _genericDatabaseAccessor.GetValueForKey("keyMiniSessionReminderDailyTime", userId);

            if(miniSessionTimeStored.Value == "NO_VALUE")
            {
                return new TimeSelectedVO(false, 0, 0, NotificationType.MiniSessionDailyReminder);
            }

            // ParseExact throws FormatException unless the stored text matches the HH:mm pattern.
            DateTime timeStored = DateTime.ParseExact(miniSessionTimeStored.Value, "HH:mm", CultureInfo.InvariantCulture);

            return new TimeSelectedVO(true, timeStored.Hour, timeStored.Minute, NotificationType.MiniSessionDailyReminder);
        }

        /// <summary>
        /// Enabling schedules the daily mini-session alarm and saves its formatted time. Disabling
        /// cancels that alarm and saves "NO_VALUE".
        /// </summary>
        public async Task SetMiniSessionValue(TimeSelectedVO timeVO)
        {
            int userId = await _userManager.GetCurrntUserId(false);

            string formattedTime = timeVO.FormattedTimeString;

            if (timeVO.SelectionOn)
            {
                _baseAlarmManager?.SetAlarm(timeVO.Hours, timeVO.Minutes, NotificationType.MiniSessionDailyReminder, true, true);
                _trackingManager?.TrackEventWithValue(TrackingEventTypes.RHUTINE_MINISESSION_DECISION, new Dictionary<string, object> { { "state", timeVO.SelectionOn }, {"hour", formattedTime } });
                await _genericDatabaseAccessor.SetValue(new GenericDataTable(userId, "keyMiniSessionReminderDailyTime", formattedTime));
            }
            else
            {
                await _baseAlarmManager?.CancelAlarm(NotificationType.MiniSessionDailyReminder);
                _trackingManager?.TrackEventWithValue(TrackingEventTypes.RHUTINE_MINISESSION_DECISION, new Dictionary<string, object> { { "state", timeVO.SelectionOn } });
                await _genericDatabaseAccessor.SetValue(new GenericDataTable(userId, "keyMiniSessionReminderDailyTime", "NO_VALUE"));
            }
        }

        /// <summary>
        /// A userId of -1 means the current user is looked up. Enabling schedules the go-to-bed
        /// alarm and saves the time under its own key. Disabling cancels the alarm and saves
        /// "NO_VALUE".
        /// </summary>
        public async Task SetRhutineNightValue(TimeSelectedVO timeVO, int userId = -1)
        {
            if (userId == -1)
            {
                userId = await _userManager.GetCurrntUserId(false);
            }

            string formattedTime = timeVO.FormattedTimeString;

            if (timeVO.SelectionOn)
            {
                _baseAlarmManager.SetAlarm(timeVO.Hours, timeVO.Minutes, NotificationType.GoToBedReminder, true, true);
                _trackingManager?.TrackEventWithValue(TrackingEventTypes.RHUTINE_BEDTIME_DECISION, new Dictionary<string, object> { { "state", true }, { "hour", formattedTime } });
                await _genericDatabaseAccessor.SetValue(new GenericDataTable(userId, "keyGoToBedReminderDailyTime", formattedTime));
            }
            else
            {
                await _baseAlarmManager.CancelAlarm(NotificationType.GoToBedReminder);
                _trackingManager?.TrackEventWithValue(TrackingEventTypes.RHUTINE_BEDTIME_DECISION, new Dictionary<string, object> { { "state", false } });
                await _genericDatabaseAccessor.SetValue(new GenericDataTable(userId, "keyGoToBedReminderDailyTime", "NO_VALUE"));
            }
        }

        /// <summary>
        /// Reads the saved bedtime as on or off plus hour and minute. "NO_VALUE" and the HH:mm
        /// parse are handled as in GetMiniSessionValue.
        /// </summary>
        public async Task<TimeSelectedVO> GetRhutineNightValue()
        {
            int userId = await _userManager.GetCurrntUserId(false);
            GenericDataTable timeSavedObject = await _genericDatabaseAccessor.GetValueForKey("keyGoToBedReminderDailyTime", userId);

            if (timeSavedObject.Value == "NO_VALUE")
            {
                return new TimeSelectedVO(false, 0, 0, NotificationType.MiniSessionDailyReminder);
            }

            DateTime timeSaved = DateTime.ParseExact(timeSavedObject.Value, "HH:mm", CultureInfo.InvariantCulture);

            return new TimeSelectedVO(true, timeSaved.Hour, timeSaved.Minute, NotificationType.MiniSessionDailyReminder);
        }

        /// <summary>
        /// Returns the stored morning answer id, or -1 when it is unset. int.Parse throws on text
        /// that is not a number.
        /// </summary>
        public async Task<int> GetRhutineMorningValue()
        {
            int userId = await _userManager.GetCurrntUserId(false);
            GenericDataTable trainingReminderAnswerValue = await _genericDatabaseAccessor.GetValueForKey("keyTrainingMorningNotification", userId);

            if(trainingReminderAnswerValue.Value == "NO_VALUE")
            {
                return -1;
            }

            return int.Parse(trainingReminderAnswerValue.Value);
        }

        /// <summary>
        /// Clears all alarms first, so the rebuild starts from an empty set, then re-creates the
        /// training, bedtime and mini-session alarms from the stored settings. Any exception,
        /// including a failed parse, is logged and swallowed. Only the alarms set before the
        /// failure remain.
        /// </summary>
        public async Task CheckAllNotifications()
        {
            try
            {
                await _baseAlarmManager.RemoveAllAlarms();

                //Training step notification
                int morningValue = await GetRhutineMorningValue();

                if (morningValue != -1)
                {
                    setMorningInfoAlarm(morningValue);
                }

                //bedtime notification
                TimeSelectedVO bedtimeNotificationTime = await GetRhutineNightValue();

                if (bedtimeNotificationTime != null && bedtimeNotificationTime.SelectionOn)
                {
                    _baseAlarmManager?.SetAlarm(bedtimeNotificationTime.Hours, bedtimeNotificationTime.Minutes, NotificationType.GoToBedReminder, true, true);
                }

                //minisession notification
                TimeSelectedVO miniSessionNotificationTime = await GetMiniSessionValue();

                if (miniSessionNotificationTime != null && miniSessionNotificationTime.SelectionOn)
                {
                    _baseAlarmManager?.SetAlarm(miniSessionNotificationTime.Hours, miniSessionNotificationTime.Minutes, NotificationType.MiniSessionDailyReminder, true, true);
                }
            }
            catch (Exception err)
            {
                _logger.LogMessage(LogLevel.Error, "Checking notifications failed " + err.Message);
            }
        }

        /// <summary>
        /// Turns a morning answer id into a reminder hour at minute 0: 0 gives 9, 1 gives 14, 2
        /// gives 18 and 3 gives 21. Any other id falls back to 9 through the initial value.
        /// </summary>
        private void setMorningInfoAlarm(int value)
        {
            int hour = 9;
            switch (value)
            {

                case 0:
                    hour = 9;
                    break;
                case 1:
                    hour = 14;
                    break;
                case 2:
                    hour = 18;
                    break;
                case 3:
                    hour = 21;
                    break;
            }
            _baseAlarmManager?.SetAlarm(hour, 0, NotificationType.TrainingReminder, true, true);
        }
    }
}
