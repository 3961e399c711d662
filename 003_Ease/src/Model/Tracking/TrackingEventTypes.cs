/*
 * Adds the app's analytics event names to BaseTrackingEventTypes. The prefix of each value groups
 * it: o_ for onboarding, g_ for session playback, d_ for dashboard, r_ for routine choices and p_
 * for personalisation.
 */
using SynaptikonFramework.Tracking;

namespace Ease.Model.Tracking
{
	public class TrackingEventTypes : BaseTrackingEventTypes
	{
		public const string ONBOARDING_PERSONALISATION_FINISHED = "o_personalisation_finished";

		public const string ONBOARDING_QUESTION = "o_question_";//+sessionnumber: eg. o_question_0
		public const string ONBOARDING_CUSTOMISATION_STEP = "o_customisation_step";
		/// <summary>
		/// The constant's name says training reminder, but the value sent is o_meditation_schedule.
		/// </summary>
		public const string ONBOARDING_TRAININGREMINDER = "o_meditation_schedule";
		public const string ONBOARDING_MINISESSION = "o_mini_exercise";
        public const string PERSONALISATION_CHANGED = "p_personalisation";

		public const string SESSION_START = "g_session_start";
		public const string SESSION_RESUMED = "g_session_resume";
		public const string SESSION_PAUSE = "g_session_pause";
		public const string SESSION_COMPLETED = "g_session_completed";
		/// <summary>
		/// SESSION_CANCELLED sends the value g_session_stopped, so reports show the stopped
		/// wording.
		/// </summary>
		public const string SESSION_CANCELLED = "g_session_stopped";

		public const string DASHBOARD_PANNED = "d_dashboard_pan";
	    public const string DASHBOARD_SESSION_LOCKED = "d_dashboard_session_locked";

		/// <summary>
		/// Each routine (minisession, morning, bedtime) has one pair of events. The DECISION
		/// constant holds the confirm value and the CANCEL constant holds the cancel value.
		/// </summary>
		public const string RHUTINE_MINISESSION_DECISION = "r_minisession_confirm";
		public const string RHUTINE_MINISESSION_CANCEL = "r_minisession_cancel";
		public const string RHUTINE_MORNING_DECISION = "r_morning_confirm";
		public const string RHUTINE_MORNING_CANCEL = "r_morning_cancel";
		public const string RHUTINE_BEDTIME_DECISION = "r_bedtime_confirm";
		public const string RHUTINE_BEDTIME_CANCEL = "r_bedtime_cancel";

        /// <summary>
        /// VIDEO is the only value here without a group prefix.
        /// </summary>
        public const string VIDEO = "video";

        /// <summary>
        /// Three onboarding source events share the o_source_ prefix and differ only in their
        /// suffix.
        /// </summary>
        public const string ONBOARDING_SOURCE_ORGANIC  = "o_source_organic";
        public const string ONBOARDING_SOURCE_ADJUST   = "o_source_adjust";
        public const string ONBOARDING_SOURCE_PAID     = "o_source_paid";
    }
}
