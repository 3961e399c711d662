/*
 * Holds the string keys the app uses to look up its localised texts, grouped by feature: popups,
 * dashboard, customisation, menus, routine setup, ratings, reminder notifications and onboarding.
 * Each entry is a static readonly string field, so it is set when the class is first used and,
 * unlike a const, cannot appear in a switch case label or an attribute argument. Most values are
 * complete keys, often the snake_case form of the field name, while several end in an underscore
 * and so read as the start of a key rather than a whole one. Lookups see only the value, so a
 * field can be renamed freely but its value must stay equal to the key the text is stored under.
 */
namespace Ease.Model
{
    /// <summary>
    /// Static class with fields only and no methods; nothing here is computed, so each value is
    /// exactly the literal written beside it.
    /// </summary>
    public static class AppLanguageConstants
    {
        /// <summary>
        /// Both quote entries end in an underscore, unlike the welcome keys below, so on their own
        /// they are stems of keys rather than full keys; nothing in this class appends anything to
        /// them.
        /// </summary>
        public static readonly string InspirationalQuoteTitle = "inspirational_quote_title_";
        public static readonly string InspirationalQuote = "inspirational_quote_";

        /// <summary>
        /// The three welcome popup keys share the welcome_popup_ stem and differ only in the last
        /// part, which names the title, the description or the button.
        /// </summary>
        public static readonly string WelcomePopupTitle = "welcome_popup_title";
        public static readonly string WelcomePopupDescription = "welcome_popup_description";
        public static readonly string WelcomePopupButton = "welcome_popup_button";

        public static readonly string FirstSessionStartButton = "first_session_start_button";

        /// <summary>
        /// TrainingName and TrainingDescription end in an underscore, so they are the shared start
        /// of a family of keys rather than complete keys.
        /// </summary>
        public static readonly string TrainingName = "training_name_";
        public static readonly string TrainingDescription = "training_description_";
        /// <summary>
        /// These menu fields use snake_case names whose text equals their value, unlike the
        /// PascalCase fields around them; both naming styles are plain string keys and behave the
        /// same.
        /// </summary>
        public static readonly string menu_courses = "menu_courses";
        public static readonly string menu_minisession = "menu_minisession";
         public static readonly string menu_videos = "menu_videos";       

        public static readonly string dashboard_subtitle = "dashboard_subtitle";
        /// <summary>
        /// Choose and play button keys are complete keys with no trailing underscore, so they can
        /// be looked up as they stand.
        /// </summary>
        public static readonly string ChooseSessionButton = "choose_session_button";
        public static readonly string PlaySessionButton = "play_session_button";

        /// <summary>
        /// Two separate banner keys: the general promotion banner and the seven-day trial banner
        /// each have their own complete key.
        /// </summary>
        public static readonly string DashboardPomotionBanner = "dashboard_promotion_banner";
        public static readonly string Dashboard7dayTrialPromotionBanner = "dashboard_7day_trial_promotion_banner";

        /// <summary>
        /// The value joins its words with no underscores, unlike the other keys, and ends in an
        /// underscore, so it is a stem rather than a full key.
        /// </summary>
        public static readonly string TrainingSessionTitle = "trainingsessiontitle_";

        /// <summary>
        /// The four close-session keys share the close_session_popup_ stem; title and message are
        /// separate from the two button keys, Yes and Cancel.
        /// </summary>
        public static readonly string CloseSessionPopupTitle = "close_session_popup_title";
        public static readonly string CloseSessionPopupMessage = "close_session_popup_message";
        public static readonly string CloseSessionPopupYes = "close_session_popup_yes";
        public static readonly string CloseSessionPopupCancel = "close_session_popup_cancel";

        public static readonly string SessionNotYetReadyPopupTitle = "session_not_yet_ready_popup_title";
        public static readonly string SessionNotYetReadyPopupContent = "session_not_yet_ready_popup_content";
        public static readonly string SessionNotYetReadyPopupOkButton = "session_not_yet_ready_popup_ok_button";

        /// <summary>
        /// Field names say NoInternet while the values say nointernet, and the OK button field maps
        /// to a value ending in _button with no ok in it, so searching the texts for the field name
        /// will not find the value.
        /// </summary>
        public static readonly string SessionDownloadFailedNoInternetTitle = "session_download_failed_nointernet_title";
        public static readonly string SessionDownloadFailedNoInternetContent = "session_download_failed_nointernet_content";
        public static readonly string SessionDownloadFailedNoInternetOkButton = "session_download_failed_nointernet_button";

        /// <summary>
        /// The error variant defines title and content keys only; unlike the no-internet group
        /// above it has no button key of its own.
        /// </summary>
        public static readonly string SessionDownloadFailedErrorTitle = "session_download_failed_error_title";
        public static readonly string SessionDownloadFailedErrorContent = "session_download_failed_error_content";

        /// <summary>
        /// In this group the High and Low text fields map to values containing guidance, and the
        /// time picker fields use minisession as one word while CustomisationMiniSessionTitle uses
        /// mini_session.
        /// </summary>
        public static readonly string CustomisationTitle = "customisation_title";
        public static readonly string CustomisationLengthSessionTitle = "customisation_length_session_title";
        public static readonly string CustomisationSpokenGuidanceTitle = "customisation_spoken_guidance_title";
        public static readonly string CustomisationMiniSessionTitle = "customisation_mini_session_title";
        public static readonly string CustomisationHighText = "customisation_guidance_high";
        public static readonly string CustomisationLowText = "customisation_guidance_low";
        public static readonly string CustomisationMiniSessionTitleTimePicker = "customisation_minisession_title_timepicker";
        public static readonly string CustomisationMiniSessionButtonTimePicker = "customisation_minisession_button_timepicker";
        public static readonly string CustomisationConfirmButton = "customisation_confirm_button";
        public static readonly string CustomisationBalloonTitle = "customisation_balloon_title";

        /// <summary>
        /// These two customisation titles stand apart from the group above but share its
        /// customisation_ stem; their values differ from the length and spoken guidance title keys.
        /// </summary>
        public static readonly string CustomisationSessionTitle = "customisation_session_title";
        public static readonly string CustomisationGuidanceTitle = "customisation_guidance_title";

        /// <summary>
        /// Select and purchase button keys for the training detail screen join the last words with
        /// no underscore, as selectbutton and purchasebutton.
        /// </summary>
        public static readonly string TrainingDetailSelectbutton = "training_detail_selectbutton";
        public static readonly string TrainingDetailPurchasebutton = "training_detail_purchasebutton";

        /// <summary>
        /// These keys write languagechanged_ as one word, which keeps them distinct from the
        /// language_changed_atlogin_ keys further down.
        /// </summary>
        public static readonly string LanguageChangedTitle = "languagechanged_title";
        public static readonly string LanguageChangedButton = "languagechanged_button";

        /// <summary>
        /// LanguageSelectionPrefix is the only field whose name marks it as a prefix; its value
        /// language_ is also how the language_changed_atlogin_ values begin.
        /// </summary>
        public static readonly string LanguageSelectionPrefix = "language_";
        public static readonly string LanguageChangeInProgress = "languagechange_inprogress";

        /// <summary>
        /// Toggle label and subtitle for mini-session notifications; the subtitle key is the label
        /// key with _subtitle added.
        /// </summary>
        public static readonly string MinisessionToggleNotification = "minisession_toggle_notification";
        public static readonly string MinisessionToggleNotificationSubtitle = "minisession_toggle_notification_subtitle";

        /// <summary>
        /// Main menu keys keep snake_case names equal to their values; menu_debug lacks the main_
        /// start the others in this group have.
        /// </summary>
        public static readonly string main_menu_faq = "main_menu_faq";
        public static readonly string main_menu_policy = "main_menu_policy";
        public static readonly string main_menu_tos = "main_menu_tos";
        public static readonly string main_menu_push = "main_menu_push";
        public static readonly string main_menu_health = "main_menu_health";
        public static readonly string main_menu_language = "main_menu_language";
        public static readonly string menu_debug = "menu_debug";
        public static readonly string main_menu_bug_report = "main_menu_bug_report";

        /// <summary>
        /// Routine setting keys spell rhutine in both field names and values, while the reminder
        /// notification keys further down spell ruhtine, so the two sets share no common stem.
        /// </summary>
        public static readonly string MainMenuRhutineSettingNightNotification = "main_menu_rhutine_night_notification";
        public static readonly string MainMenuRhutineSettingNightNotificationSubtitle = "main_menu_rhutine_night_notification_subtitle";

        /// <summary>
        /// The morning notification has a single key and no subtitle key, unlike the night
        /// notification above.
        /// </summary>
        public static readonly string MainMenuRhutineMorningNotification = "main_menu_rhutine_morning_notification";

        public static readonly string RhutineAskMiniSessionTitle = "rhutine_ask_minisession_title";
        public static readonly string RhutineAskMiniSessionDescription = "rhutine_ask_minisession_description";
        public static readonly string RhutineAskMiniSessionToggleText = "rhutine_ask_minisession_toggle_text";

        public static readonly string RhutineMorningOptionTitle = "rhutine_morningoption_title";
        public static readonly string RhutineMorningOptionDescription = "rhutine_morningoption_description";
        /// <summary>
        /// RhutineMorningOption ends in an underscore, so it is a stem for a family of option keys,
        /// while the night option group has a toggle text key in that place.
        /// </summary>
        public static readonly string RhutineMorningOption = "rhutine_morningoption_";

        public static readonly string RhutineNightOptionTitle = "rhutine_nightoption_title";
        public static readonly string RhutineNightOptionDescription = "rhutine_nightoption_description";
        public static readonly string RhutineNightOptionToggleText = "rhutine_nightoption_toggle_text";

        public static readonly string RhutineFinishedThankYouTitle = "rhutine_finished_thankyou_title";
        public static readonly string RhutineFinishedThankYouContent = "rhutine_finished_thankyou_content";
        public static readonly string RhutineFinishedThankYouButton = "rhutine_finished_thankyou_button";

        public static readonly string RhutineNightOptionTimePickerTitle = "rhutine_night_option_timepicker_title";
        public static readonly string RhutineNightOptionTimePickerButton = "rhutine_night_pption_timepicker_button";

        /// <summary>
        /// Promise popup keys with Yes and No buttons, spelt mini_session_ with an underscore,
        /// unlike the minisession_ toggle keys above.
        /// </summary>
        public static readonly string MiniSessionPromisePopupTitle = "mini_session_promise_popup_title";
        public static readonly string MiniSessionPromisePopupMessage = "mini_session_promise_popup_message";
        public static readonly string MiniSessionPromisePopupYes = "mini_session_promise_popup_yes";
        public static readonly string MiniSessionPromisePopupNo = "mini_session_promise_popup_no";

        /// <summary>
        /// Login-time language change keys, kept separate from LanguageChangedTitle and
        /// LanguageChangedButton; this group adds a message key those two lack.
        /// </summary>
        public static readonly string LanguageChangedAtLoginTitle = "language_changed_atlogin_title";
        public static readonly string LanguageChangedAtLoginMessage = "language_changed_atlogin_message";
        public static readonly string LanguageChangedAtLoginButton = "language_changed_atlogin_button";

        public static readonly string AboutTitle = "about_title";

        /// <summary>
        /// The rating popup has three button keys, like, neutral and dislike, next to its title
        /// key.
        /// </summary>
        public static readonly string RatingPopupTitle = "rating_popup_title";
        public static readonly string RatingPopupLikeButton = "rating_popup_like_button";
        public static readonly string RatingPopupNeutralButton = "rating_popup_neutral_button";
        public static readonly string RatingPopupDislikeButton = "rating_popup_dislike_button";

        /// <summary>
        /// Feedback popup keys: a title and content plus separate cancel and submit button keys.
        /// </summary>
        public static readonly string RatingFeedbackPopupTitle = "rating_feedback_popup_title";
        public static readonly string RatingFeedbackPopupContent = "rating_feedback_popup_content";
        public static readonly string RatingFeedbackPopupCancelButton = "rating_feedback_popup_cancel_button";
        public static readonly string RatingFeedbackPopupSubmitButton = "rating_feedback_popup_submit_button";

        /// <summary>
        /// Field name and value differ in wording; a lookup uses the value
        /// rating_feedback_done_thanks, so search by the value when tracing this text.
        /// </summary>
        public static readonly string RatingThankYouContent = "rating_feedback_done_thanks";

        /// <summary>
        /// Reminder notification keys use snake_case field names equal to their values, and each
        /// reminder kind has a title and a content key.
        /// </summary>
        public static readonly string training_reminder_notification_title = "training_reminder_notification_title";
        public static readonly string ruhtine_extra_session_reminder_notification_promise_title = "ruhtine_extra_session_reminder_notification_promise_title";
        public static readonly string ruhtine_extra_session_reminder_notification_title = "ruhtine_extra_session_reminder_notification_title";
        /// <summary>
        /// The go-to-bed and daily mini-session titles and the training, go-to-bed and daily
        /// mini-session contents end in an underscore and so are stems, while the training reminder
        /// title and both extra-session pairs are complete keys.
        /// </summary>
        public static readonly string ruhtine_go_to_bed_reminder_notification_title = "ruhtine_go_to_bed_reminder_notification_title_";
        public static readonly string mini_session_daily_reminder_title = "mini_session_daily_reminder_title_";
        public static readonly string training_reminder_notification_content = "training_reminder_notification_content_";
        public static readonly string ruhtine_extra_session_reminder_notification_promise_content = "ruhtine_extra_session_reminder_notification_promise_content";
        public static readonly string ruhtine_extra_session_reminder_notification_content = "ruhtine_extra_session_reminder_notification_content";
        public static readonly string ruhtine_go_to_bed_reminder_notification_content = "ruhtine_go_to_bed_reminder_notification_content_";
        public static readonly string mini_session_daily_reminder_content = "mini_session_daily_reminder_content_";

        /// <summary>
        /// These ten last_ fields pair with the ten reminder fields above by name, but none of
        /// their values ends in an underscore, so each is a complete key.
        /// </summary>
        public static readonly string last_training_reminder_notification_title = "last_training_reminder_notification_title";
        public static readonly string last_ruhtine_extra_session_reminder_notification_promise_title = "last_ruhtine_extra_session_reminder_notification_promise_title";
        public static readonly string last_ruhtine_extra_session_reminder_notification_title = "last_ruhtine_extra_session_reminder_notification_title";
        public static readonly string last_ruhtine_go_to_bed_reminder_notification_title = "last_ruhtine_go_to_bed_reminder_notification_title";
        public static readonly string last_mini_session_daily_reminder_title = "last_mini_session_daily_reminder_title";
        public static readonly string last_training_reminder_notification_content = "last_raining_reminder_notification_content";
        public static readonly string last_ruhtine_extra_session_reminder_notification_promise_content = "last_ruhtine_extra_session_reminder_notification_promise_content";
        public static readonly string last_ruhtine_extra_session_reminder_notification_content = "last_ruhtine_extra_session_reminder_notification_content";
        public static readonly string last_ruhtine_go_to_bed_reminder_notification_content = "last_ruhtine_go_to_bed_reminder_notification_content";
        public static readonly string last_mini_session_daily_reminder_content = "last_mini_session_daily_reminder_content";

        /// <summary>
        /// Reminder selection title and subtitle both end in an underscore, so they are stems
        /// rather than full keys.
        /// </summary>
        public static readonly string TrainingReminderSelectionTitle = "training_reminder_selection_title_";
        public static readonly string TrainingReminderSelectionSubtitle = "training_reminder_selection_subtitle_";

        public static readonly string OnboardingPostRegistrationTitle = "onboarding_post_registration_title";
        public static readonly string OnboardingPostRegistrationDescription = "onboarding_post_registration_description";

        /// <summary>
        /// Mini-session setup keys cover the title, the banner, the no and yes buttons and the
        /// confirm text of the time alert.
        /// </summary>
        public static readonly string SetupMiniSessionTitle = "setup_mini_session_title";
        public static readonly string SetupMiniSessionBanner = "setup_mini_session_banner";
        public static readonly string SetupMiniSessionButtonNo = "setup_mini_session_button_no";
        public static readonly string SetupMiniSessionButtonYes = "setup_mini_session_button_yes";
        public static readonly string SetupMiniSessionTimeAlertConfirm = "setup_mini_session_time_alert_confirm";
    }
}
