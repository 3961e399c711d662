/*
 * Builds the language keys for reminder notification titles and texts, and leaves the actual
 * scheduling to derived classes through three abstract alarm methods. For go-to-bed and
 * mini-session reminders, GetTitleForType picks a numbered variant, saves it per user in the
 * generic data store, and caches it in an instance field. GetContentForType then appends that
 * cached number, so a title and its content share one variant only when the title is requested
 * first. Training reminder content draws a fresh random variant on every call. The final-title and
 * final-message lookups return fixed keys, and every lookup returns an empty string for types it
 * does not handle.
 */
using System;
using SynaptikonFramework.Database.GenericData;
using SynaptikonFramework.Database.Statistics;
using SynaptikonFramework.Interfaces.User;
using System.Threading.Tasks;

namespace Ease.Model
{
	public abstract class BaseAlarmManager
	{
		public abstract void SetAlarm (int hour, int minute, Mediator.Customisation.ValueObjects.NotificationType notificationType, bool removeOthersWithSameType = true, bool repeating = true);
		public abstract Task CancelAlarm(Mediator.Customisation.ValueObjects.NotificationType notificationType);
		public abstract Task RemoveAllAlarms();

		/// <summary>
		/// Inclusive upper bound of the random suffix added to training reminder content, so
		/// suffixes run from 1 to 15.
		/// </summary>
		private readonly int NOTIFICATION_MESSAGE_VARIANTS_AMOUNT = 15;
		/// <summary>
		/// Inclusive upper bounds for the stored variant numbers: 1 to 4 for go-to-bed and 1 to 8
		/// for mini-session titles and contents.
		/// </summary>
		private readonly int NOTIFICATION_GOTOBED_MAX_VARIANTS = 4;
		private readonly int NOTIFICATION_MINISESSIONS_MAX_VARIANTS = 8;

		protected readonly IUserManager _userManager;
		protected readonly IStatisticsAccessor _statisticsAccessor;
		protected readonly EaseAppConfigDatabaseAccessor _configDatabaseAccessor;
		private readonly IGenericDataAccessor _genericDataAccessor;
		/// <summary>
		/// Last variant picked for a go-to-bed title. It stays 0 until GetTitleForType has handled
		/// that type on this instance.
		/// </summary>
		private int _bedtimeAdditionalNr;
		private int _minisessionAdditionalNr;
		private readonly Random _rand = new Random ();

		#region Constructor

		public BaseAlarmManager (IUserManager userManager, IStatisticsAccessor statisticsAccessor, EaseAppConfigDatabaseAccessor configDatabaseAccessor, IGenericDataAccessor genericDataAccessor)
		{
			_userManager = userManager;
			_statisticsAccessor = statisticsAccessor;
			_configDatabaseAccessor = configDatabaseAccessor;
			_genericDataAccessor = genericDataAccessor;
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// Returns a language key rather than translated text. useStoredValue keeps the saved
		/// variant instead of drawing a different one. A repeatIndex other than -1 gives each
		/// repeat its own stored key. The two numbered types await the user and generic data
		/// stores, and the other types return at once.
		/// </summary>
		public async Task<string> GetTitleForType (Mediator.Customisation.ValueObjects.NotificationType notificationType, bool useStoredValue = false, int repeatIndex = -1)
		{
			switch (notificationType) 
			{
			case Mediator.Customisation.ValueObjects.NotificationType.TrainingReminder:
				return AppLanguageConstants.training_reminder_notification_title;
			case Mediator.Customisation.ValueObjects.NotificationType.ShortExtraSessionReminderPromised:
				return AppLanguageConstants.ruhtine_extra_session_reminder_notification_promise_title;
			case Mediator.Customisation.ValueObjects.NotificationType.ShortExtraSessionReminder:
				return AppLanguageConstants.ruhtine_extra_session_reminder_notification_title;
			case Mediator.Customisation.ValueObjects.NotificationType.GoToBedReminder:
				// Example: the stored value is "3" and useStoredValue is false. A number from 1 to
				// 4 other than 3 is drawn, say 1, then saved and appended to the key. The field
				// keeps the 1 so the matching content can use it.
				_bedtimeAdditionalNr = await generateNewNrForNotfication (NOTIFICATION_GOTOBED_MAX_VARIANTS, EaseDatabaseKeys.BEDTIME_NOTIFICATION_NUMBER, useStoredValue, repeatIndex);
				return AppLanguageConstants.ruhtine_go_to_bed_reminder_notification_title + _bedtimeAdditionalNr.ToString();
			case Mediator.Customisation.ValueObjects.NotificationType.MiniSessionDailyReminder:
				_minisessionAdditionalNr = await generateNewNrForNotfication (NOTIFICATION_MINISESSIONS_MAX_VARIANTS, EaseDatabaseKeys.MINISESSION_NOTIFICATION_NUMBER, useStoredValue, repeatIndex);
				return AppLanguageConstants.mini_session_daily_reminder_title + _minisessionAdditionalNr.ToString();
			}
			return "";
		}
		/// <summary>
		/// Must be called after GetTitleForType for the go-to-bed and mini-session types, because
		/// it appends the number that call cached.
		/// </summary>
		protected string GetContentForType (Mediator.Customisation.ValueObjects.NotificationType notificationType)
		{
			switch (notificationType) 
			{
			case Mediator.Customisation.ValueObjects.NotificationType.TrainingReminder:
				// Next excludes its upper bound, so adding 1 makes 15 reachable.
				return AppLanguageConstants.training_reminder_notification_content + _rand.Next (1, NOTIFICATION_MESSAGE_VARIANTS_AMOUNT + 1).ToString();
            case Mediator.Customisation.ValueObjects.NotificationType.ShortExtraSessionReminderPromised:
                return AppLanguageConstants.ruhtine_extra_session_reminder_notification_promise_content;
            case Mediator.Customisation.ValueObjects.NotificationType.ShortExtraSessionReminder:
                return AppLanguageConstants.ruhtine_extra_session_reminder_notification_content;
			case Mediator.Customisation.ValueObjects.NotificationType.GoToBedReminder:
				return AppLanguageConstants.ruhtine_go_to_bed_reminder_notification_content + _bedtimeAdditionalNr.ToString ();
			case Mediator.Customisation.ValueObjects.NotificationType.MiniSessionDailyReminder:
				return AppLanguageConstants.mini_session_daily_reminder_content + _minisessionAdditionalNr.ToString ();
			}
			return "";
		}
		protected string GetFinalTitleForType (Mediator.Customisation.ValueObjects.NotificationType notificationType)
		{
			switch (notificationType) 
			{
			case Mediator.Customisation.ValueObjects.NotificationType.TrainingReminder:
				return AppLanguageConstants.last_training_reminder_notification_title;
			case Mediator.Customisation.ValueObjects.NotificationType.ShortExtraSessionReminderPromised:
				return AppLanguageConstants.last_ruhtine_extra_session_reminder_notification_promise_title;
			case Mediator.Customisation.ValueObjects.NotificationType.ShortExtraSessionReminder:
				return AppLanguageConstants.last_ruhtine_extra_session_reminder_notification_title;
			case Mediator.Customisation.ValueObjects.NotificationType.GoToBedReminder:
				return AppLanguageConstants.last_ruhtine_go_to_bed_reminder_notification_title;
			case Mediator.Customisation.ValueObjects.NotificationType.MiniSessionDailyReminder:
				return AppLanguageConstants.last_mini_session_daily_reminder_title;
			}
			return "";
		}
		protected string GetFinalMessageForType (Mediator.Customisation.ValueObjects.NotificationType notificationType)
		{
			switch (notificationType) 
			{
			case Mediator.Customisation.ValueObjects.NotificationType.TrainingReminder:
				return AppLanguageConstants.last_training_reminder_notification_content;
			case Mediator.Customisation.ValueObjects.NotificationType.ShortExtraSessionReminderPromised:
				return AppLanguageConstants.last_ruhtine_extra_session_reminder_notification_promise_content;
			case Mediator.Customisation.ValueObjects.NotificationType.ShortExtraSessionReminder:
				return AppLanguageConstants.last_ruhtine_extra_session_reminder_notification_content;
			case Mediator.Customisation.ValueObjects.NotificationType.GoToBedReminder:
				return AppLanguageConstants.last_ruhtine_go_to_bed_reminder_notification_content;
			case Mediator.Customisation.ValueObjects.NotificationType.MiniSessionDailyReminder:
				return AppLanguageConstants.last_mini_session_daily_reminder_content;
			}
			return "";
		}

		#endregion
		/// <summary>
		/// Chooses and saves the variant number for one notification key of the current user. An
		/// unset value ("NO_VALUE") gets a random pick from 1 to maxNr. A stored value is kept when
		/// useStoredValue is true, and otherwise replaced by a random pick that differs from it.
		/// The result is written back in every case.
		/// </summary>
		private async Task<int> generateNewNrForNotfication(int maxNr, string key, bool useStoredValue, int repeatIndex)
		{
			int returnVal = 1;
			int userId = await _userManager.GetCurrntUserId (false);
			// A repeatIndex of -1 reads the bare key. Any other index is appended, so index 2
			// reads the key followed by "2".
			GenericDataTable notificationNumber = await _genericDataAccessor.GetValueForKey (repeatIndex == -1 ? key : key + repeatIndex.ToString(), userId);
			if(notificationNumber.Value == "NO_VALUE") {
				returnVal = _rand.Next(1, maxNr + 1);
			} else {
				// int.Parse throws if the stored text is not an integer.
				returnVal = int.Parse(notificationNumber.Value);
				int previousValue = returnVal;
				if (!useStoredValue) {
					// Keeps drawing until the value changes, so without useStoredValue the
					// returned number always differs from the stored one.
					while (returnVal == previousValue) {
						returnVal = _rand.Next (1, maxNr + 1);
					}
				}

			}
			notificationNumber.Value = returnVal.ToString ();
			await _genericDataAccessor.SetValue (notificationNumber);
			return returnVal;
		}
		protected readonly int maxRepeatCount = 6;
	}

	/// <summary>
	/// Per-user generic data keys that hold the last chosen variant numbers.
	/// generateNewNrForNotfication may append a repeat index to them.
	/// </summary>
	public class EaseDatabaseKeys
	{
	public EaseDatabaseKeys ()
	{
	}
     	public static readonly string BEDTIME_NOTIFICATION_NUMBER = "bedtime_notification_number";
		public static readonly string MINISESSION_NOTIFICATION_NUMBER = "minisession_notification_number";
	}
}
