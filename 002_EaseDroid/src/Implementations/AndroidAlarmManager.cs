/*
 * Schedules and cancels local notification alarms through Android's AlarmManager, where each alarm
 * is a broadcast PendingIntent aimed at AlarmReceiver that carries title, message and
 * notificationType extras. SetAlarm either schedules one alarm or, when repeating, first cancels
 * the type and then schedules maxRepeatCount daily alarms plus a final alarm one day after the
 * last. Cancelling works by rebuilding the same PendingIntents, so cancelAlarm and setSingleAlarm
 * must agree on the action and the request code. getAlarmIntent derives the request code from
 * repeatIndex, and getFinalAlarmIntent fixes it at 10000. The go-to-bed message is filled with a
 * session length read from the user's statistics and the config database.
 */
using Android.App;
using Android.Content;
using Ease.Mediator.Customisation.ValueObjects;
using Ease.Model;
using SynaptikonFramework.Database.GenericData;
using SynaptikonFramework.Database.Statistics;
using SynaptikonFramework.Interfaces.User;
using System.Threading.Tasks;
using Ease.Model.Statistics;

namespace Ease.Droid.Implementations
{
    public class AndroidAlarmManager : BaseAlarmManager
    {
        public AndroidAlarmManager(IUserManager userManager, IStatisticsAccessor statisticsAccessor, EaseAppConfigDatabaseAccessor configDatabaseAccessor, IGenericDataAccessor genericDataAccessor) : base(userManager, statisticsAccessor, configDatabaseAccessor, genericDataAccessor)
        {
        }

        /// <summary>
        /// Cancels the single alarm (request code 0), each daily repeat (request codes 1 to
        /// maxRepeatCount) and the final alarm (10000) for the type, covering both layouts SetAlarm
        /// can create. PendingIntents match on action, component and request code but not on
        /// extras, so rebuilding them with stored values still finds the scheduled ones.
        /// </summary>
        private async Task cancelAlarm(Context context, NotificationType notificationType)
        {
            AlarmManager am = (AlarmManager)context.GetSystemService(Context.AlarmService);
            am.Cancel(await getAlarmIntent(context, notificationType, true));

            for (int i = 0; i < maxRepeatCount; i++)
            {
                am.Cancel(await getAlarmIntent(context, notificationType, true, i));
            }

            am.Cancel(getFinalAlarmIntent(context, notificationType));
        }

        /// <summary>
        /// The title resource name comes from GetTitleForType and is looked up by name among the
        /// app's "string" resources. A missing name gives identifier 0, and GetString then throws
        /// Resources.NotFoundException. A repeatIndex of -1 marks a non-repeating alarm.
        /// </summary>
        private async Task<Android.App.PendingIntent> getAlarmIntent(Context context, NotificationType notificationType, bool useStoredValue, int repeatIndex = -1)
        {
            var alarmIntent = new Intent(context, typeof(Services.AlarmReceiver));
            alarmIntent.SetAction(notificationType.ToString());
            alarmIntent.PutExtra("title", context.Resources.GetString(context.Resources.GetIdentifier(await GetTitleForType(notificationType, useStoredValue, repeatIndex), "string", context.PackageName)));

            if (notificationType == NotificationType.GoToBedReminder)
            {
                var duration = await CreateContentForGoToBedNotification();
                // The localised text is expected to hold a "{duration}" placeholder, which is
                // replaced by the string from CreateContentForGoToBedNotification. Without the
                // placeholder the text is used unchanged.
                alarmIntent.PutExtra("message", context.Resources.GetString(context.Resources.GetIdentifier(GetContentForType(notificationType), "string", context.PackageName)).Replace("{duration}", duration));
            }
            else
            {
                alarmIntent.PutExtra("message", context.Resources.GetString(context.Resources.GetIdentifier(GetContentForType(notificationType), "string", context.PackageName)));
            }

            if(repeatIndex == -1)
            {
                alarmIntent.PutExtra("notificationType", notificationType.ToString());
            }
            else
            {
                // Repeats get an index suffix, so the receiver sees for example
                // "TrainingReminder_2" for the third day.
                alarmIntent.PutExtra("notificationType", notificationType.ToString() + "_" + repeatIndex);
            }

            // The request code is repeatIndex + 1, so the non-repeating alarm uses 0 and day i
            // uses i + 1. Together with the notification type as the action these make the
            // PendingIntents distinct; UpdateCurrent refreshes their extras.
            return Android.App.PendingIntent.GetBroadcast(context, repeatIndex + 1, alarmIntent, Android.App.PendingIntentFlags.UpdateCurrent);
        }

        /// <summary>
        /// Builds the final alarm, which uses the final title and message for the type and an
        /// "_end" suffix. Its fixed request code 10000 sits outside the codes 0 to maxRepeatCount
        /// used by the single and daily alarms, as long as maxRepeatCount stays below 10000.
        /// </summary>
        private Android.App.PendingIntent getFinalAlarmIntent(Context context, NotificationType notificationType)
        {
            var alarmIntent = new Intent(context, typeof(Services.AlarmReceiver));
            alarmIntent.SetAction(notificationType.ToString());
            alarmIntent.PutExtra("title", context.Resources.GetString(context.Resources.GetIdentifier(GetFinalTitleForType(notificationType), "string", context.PackageName)));
            alarmIntent.PutExtra("message", context.Resources.GetString(context.Resources.GetIdentifier(GetFinalMessageForType(notificationType), "string", context.PackageName)));
            alarmIntent.PutExtra("notificationType", notificationType.ToString() + "_end");
            return Android.App.PendingIntent.GetBroadcast(context, 10000, alarmIntent, Android.App.PendingIntentFlags.UpdateCurrent);
        }

        public override async void SetAlarm(int hour, int minute, NotificationType notificationType, bool removeOthersWithSameType = true, bool repeating = true)
        {
            var context = Android.App.Application.Context;
            var alarmManager = (AlarmManager)context.GetSystemService(Context.AlarmService);

            // Existing alarms of this type are cancelled before scheduling days 0 to
            // maxRepeatCount-1 and then the final alarm on day maxRepeatCount. If maxRepeatCount
            // were 7 and the time were still ahead today, that gives days 0 to 6 plus the final
            // alarm on day 7.
            if (repeating)
            {
                await CancelAlarm(notificationType);

                for (int i = 0; i < maxRepeatCount; i++)
                {
                    await setSingleAlarm(alarmManager, notificationType, hour, minute, context, i);
                }

                await setSingleAlarm(alarmManager, notificationType, hour, minute, context, maxRepeatCount, true);
            }
            else
            {
                // No cancel happens on this path. AlarmManager replaces an alarm already set with
                // an equal PendingIntent (request code 0 and the same action), so an earlier
                // single alarm of this type is superseded.
                await setSingleAlarm(alarmManager, notificationType, hour, minute, context);
            }
        }

        /// <summary>
        /// additionalDays counts days from the first occurrence, and -1 (single alarm) counts as 0.
        /// isFinalIntent switches to the final PendingIntent.
        /// </summary>
        private async Task setSingleAlarm(AlarmManager alarmManager, NotificationType notificationType, int hour, int minute, Context context, int additionalDays = -1, bool isFinalIntent = false)
        {
            Java.Util.Calendar calendar = Java.Util.Calendar.Instance;
            // If the time has already passed today, the first occurrence is tomorrow. At 21:30
            // with 21:15 requested and additionalDays 2, shouldAddDay is true and the day is today
            // + 3. With 22:00 requested it is today + 2. An equal hour and minute counts as today.
            var shouldAddDay = hour < calendar.Get(Java.Util.CalendarField.HourOfDay) || ((hour == calendar.Get(Java.Util.CalendarField.HourOfDay) && minute < calendar.Get(Java.Util.CalendarField.Minute)));
            var dayOfMonth = shouldAddDay ? calendar.Get(Java.Util.CalendarField.DayOfMonth) + 1 + (additionalDays == -1 ? 0 : additionalDays) : calendar.Get(Java.Util.CalendarField.DayOfMonth) + (additionalDays == -1 ? 0 : additionalDays);
            
            // Calendar is lenient by default, so a day past the end of the month rolls into the
            // next month: day 32 of January becomes 1 February.
            calendar.Set(calendar.Get(Java.Util.CalendarField.Year), calendar.Get(Java.Util.CalendarField.Month), dayOfMonth, hour, minute);
            
            long triggerAtMillis = calendar.TimeInMillis;

            // Daily alarms pass useStoredValue false, while cancelAlarm passes true. Because
            // extras don't take part in matching, the two still refer to the same alarm.
            Android.App.PendingIntent alarmIntent = isFinalIntent ? getFinalAlarmIntent(context, notificationType) : await getAlarmIntent(context, notificationType, false, additionalDays);

            // SetExact exists only from KitKat (API 19). On older versions Set already fires at
            // the exact time.
            if (Android.OS.Build.VERSION.SdkInt >= Android.OS.BuildVersionCodes.Kitkat)
            {
                alarmManager.SetExact(AlarmType.RtcWakeup, triggerAtMillis, alarmIntent);
            }
            else
            {
                alarmManager.Set(AlarmType.RtcWakeup, triggerAtMillis, alarmIntent);
            }
        }

        public override Task CancelAlarm(NotificationType notificationType)
        {
            return cancelAlarm(Android.App.Application.Context, notificationType);
        }

        /// <summary>
        /// Cancels the five reminder types one after another, each in the full single, daily and
        /// final layout.
        /// </summary>
        public override async Task RemoveAllAlarms()
        {
            await CancelAlarm(NotificationType.TrainingReminder);
            await CancelAlarm(NotificationType.ShortExtraSessionReminderPromised);
            await CancelAlarm(NotificationType.ShortExtraSessionReminder);
            await CancelAlarm(NotificationType.GoToBedReminder);
            await CancelAlarm(NotificationType.MiniSessionDailyReminder);
        }

        /// <summary>
        /// Reads the user's session-length statistic text, parses it into SessionLength and asks
        /// the config database for the matching length. If the text doesn't parse, TryParse leaves
        /// the enum at its default value, and that length is looked up.
        /// </summary>
        private async Task<string> CreateContentForGoToBedNotification()
        {
            int currentUserId = await _userManager.GetCurrntUserId();
            StatisticValueVO statisticValue = await _statisticsAccessor.GetValueForStatistic(StatisticFactory.SessionLength(), currentUserId);

            EaseAppConfigDatabaseAccessor.SessionLength sessionLengthEnumValue;
            System.Enum.TryParse(statisticValue.TextValue, out sessionLengthEnumValue);
            var result = await _configDatabaseAccessor.GetSessionLength(sessionLengthEnumValue);

            return result.ToString();
        }
    }
}
