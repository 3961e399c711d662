#pragma warning disable 1591

namespace Ease.Droid {
	public partial class Resource {
		
		public partial class String {
			
			public const int abc_action_bar_home_description = 2131820572;
			
			public const int abc_action_bar_up_description = 2131820573;
			
			public const int abc_action_menu_overflow_description = 2131820574;
			
			public const int abc_action_mode_done = 2131820575;
			
			public const int abc_activity_chooser_view_see_all = 2131820576;
			
			public const int abc_activitychooserview_choose_application = 2131820577;
			
			public const int abc_capital_off = 2131820578;
			
			public const int abc_capital_on = 2131820579;
			
			public const int abc_menu_alt_shortcut_label = 2131820580;
			
			public const int abc_menu_ctrl_shortcut_label = 2131820581;
			
			public const int abc_menu_delete_shortcut_label = 2131820582;
			
			public const int abc_menu_enter_shortcut_label = 2131820583;
			
			public const int abc_menu_function_shortcut_label = 2131820584;
			
			public const int abc_menu_meta_shortcut_label = 2131820585;
			
			public const int abc_menu_shift_shortcut_label = 2131820586;
			
			public const int abc_menu_space_shortcut_label = 2131820587;
			
			public const int abc_menu_sym_shortcut_label = 2131820588;
			
			public const int abc_prepend_shortcut_label = 2131820589;
			
			public const int abc_search_hint = 2131820590;
			
			public const int abc_searchview_description_clear = 2131820591;
			
			public const int abc_searchview_description_query = 2131820592;
			
			public const int abc_searchview_description_search = 2131820593;
			
			public const int abc_searchview_description_submit = 2131820594;
			
			public const int abc_searchview_description_voice = 2131820595;
			
			public const int abc_shareactionprovider_share_with = 2131820596;
			
			public const int abc_shareactionprovider_share_with_application = 2131820597;
			
			public const int abc_toolbar_collapse_description = 2131820598;
			
			public const int AccountViewTitle = 2131820544;
			
			public const int account_recovery_push_body = 2131820599;
			
			public const int account_recovery_push_title = 2131820600;
			
			public const int account_view_title = 2131820601;
			
			public const int anxiety = 2131820602;
			
			public const int app_name = 2131820603;
			
			public const int appbar_scrolling_view_behavior = 2131820604;
			
			public const int apple_watch_connect_session = 2131820605;
			
			public const int auth_Failed = 2131820606;
			
			public const int auth_code_cancel = 2131820607;
			
			public const int bottom_sheet_behavior = 2131820608;
			
			public const int brian_message_inactive_session_selected = 2131820609;
			
			public const int brian_message_show_second_video = 2131820610;
			
			public const int brian_message_show_third_video = 2131820611;
			
			public const int brian_message_welcome_to_premium = 2131820612;
			
			public const int brian_message_welcome_to_training_2 = 2131820613;
			
			public const int brian_message_welcome_to_training_3 = 2131820614;
			
			public const int brian_message_welcome_to_training_4 = 2131820615;
			
			public const int brian_message_welcome_to_training_5 = 2131820616;
			
			public const int brian_message_welcome_to_training_6 = 2131820617;
			
			public const int brian_message_welcome_to_training_7 = 2131820618;
			
			public const int brian_message_welcome_to_training_confirm_button = 2131820619;
			
			public const int button_for_ssl_go_back = 2131820620;
			
			public const int button_for_ssl_go_forward = 2131820621;
			
			public const int cancel_feedback_button = 2131820622;
			
			public const int character_counter_content_description = 2131820623;
			
			public const int character_counter_pattern = 2131820624;
			
			public const int check_missing = 2131820625;
			
			public const int checkout_error_content = 2131820626;
			
			public const int checkout_error_negative_button = 2131820627;
			
			public const int checkout_error_ok_button = 2131820628;
			
			public const int checkout_error_positive_button = 2131820629;
			
			public const int checkout_error_title = 2131820630;
			
			public const int checkout_lifetime = 2131820631;
			
			public const int checkout_month = 2131820632;
			
			public const int checkout_monthly_price = 2131820633;
			
			public const int checkout_old_price = 2131820634;
			
			public const int checkout_page_1 = 2131820635;
			
			public const int checkout_page_2 = 2131820636;
			
			public const int checkout_page_3 = 2131820637;
			
			public const int checkout_page_4 = 2131820638;
			
			public const int checkout_page_title = 2131820639;
			
			public const int checkout_popular = 2131820640;
			
			public const int checkout_purchase_benefit_1 = 2131820641;
			
			public const int checkout_purchase_benefit_2 = 2131820642;
			
			public const int checkout_purchase_benefit_3 = 2131820643;
			
			public const int checkout_quaterly_price = 2131820644;
			
			public const int checkout_recommended = 2131820645;
			
			public const int checkout_recommended_product = 2131820646;
			
			public const int checkout_regular_product = 2131820647;
			
			public const int checkout_subscription_1 = 2131820648;
			
			public const int checkout_subscription_12 = 2131820649;
			
			public const int checkout_subscription_3 = 2131820650;
			
			public const int checkout_subscription_6 = 2131820651;
			
			public const int checkout_subscription_period_1 = 2131820652;
			
			public const int checkout_subscription_period_12 = 2131820653;
			
			public const int checkout_subscription_period_3 = 2131820654;
			
			public const int checkout_subscription_unlimited = 2131820655;
			
			public const int checkout_terms = 2131820656;
			
			public const int checkout_terms_free_trial = 2131820657;
			
			public const int checkout_terms_google = 2131820658;
			
			public const int checkout_total_price = 2131820659;
			
			public const int checkout_total_price_with_lifetime = 2131820660;
			
			public const int checkout_total_price_with_period = 2131820661;
			
			public const int checkout_tou = 2131820662;
			
			public const int checkout_yearly_price = 2131820663;
			
			public const int choose_session_button = 2131820664;
			
			public const int close_application_content = 2131820665;
			
			public const int close_application_no = 2131820666;
			
			public const int close_application_title = 2131820667;
			
			public const int close_application_yes = 2131820668;
			
			public const int close_session_content = 2131820669;
			
			public const int close_session_popup_cancel = 2131820670;
			
			public const int close_session_popup_message = 2131820671;
			
			public const int close_session_popup_title = 2131820672;
			
			public const int close_session_popup_yes = 2131820673;
			
			public const int close_session_title = 2131820674;
			
			public const int com_crashlytics_android_build_id = 2131820675;
			
			public const int com_facebook_device_auth_instructions = 2131820676;
			
			public const int com_facebook_image_download_unknown_error = 2131820677;
			
			public const int com_facebook_internet_permission_error_message = 2131820678;
			
			public const int com_facebook_internet_permission_error_title = 2131820679;
			
			public const int com_facebook_like_button_liked = 2131820680;
			
			public const int com_facebook_like_button_not_liked = 2131820681;
			
			public const int com_facebook_loading = 2131820682;
			
			public const int com_facebook_loginview_cancel_action = 2131820683;
			
			public const int com_facebook_loginview_log_in_button = 2131820684;
			
			public const int com_facebook_loginview_log_in_button_continue = 2131820685;
			
			public const int com_facebook_loginview_log_in_button_long = 2131820686;
			
			public const int com_facebook_loginview_log_out_action = 2131820687;
			
			public const int com_facebook_loginview_log_out_button = 2131820688;
			
			public const int com_facebook_loginview_logged_in_as = 2131820689;
			
			public const int com_facebook_loginview_logged_in_using_facebook = 2131820690;
			
			public const int com_facebook_send_button_text = 2131820691;
			
			public const int com_facebook_share_button_text = 2131820692;
			
			public const int com_facebook_smart_device_instructions = 2131820693;
			
			public const int com_facebook_smart_device_instructions_or = 2131820694;
			
			public const int com_facebook_smart_login_confirmation_cancel = 2131820695;
			
			public const int com_facebook_smart_login_confirmation_continue_as = 2131820696;
			
			public const int com_facebook_smart_login_confirmation_title = 2131820697;
			
			public const int com_facebook_tooltip_default = 2131820698;
			
			public const int com_kakao_account_cancel = 2131820699;
			
			public const int com_kakao_account_cancel_tts = 2131820700;
			
			public const int com_kakao_cancel_button = 2131820701;
			
			public const int com_kakao_confirm_logout = 2131820702;
			
			public const int com_kakao_confirm_unlink = 2131820703;
			
			public const int com_kakao_kakaostory_account = 2131820704;
			
			public const int com_kakao_kakaostory_account_tts = 2131820705;
			
			public const int com_kakao_kakaotalk_account = 2131820706;
			
			public const int com_kakao_kakaotalk_account_tts = 2131820707;
			
			public const int com_kakao_login_button = 2131820708;
			
			public const int com_kakao_login_button_tts = 2131820709;
			
			public const int com_kakao_login_image_tts = 2131820710;
			
			public const int com_kakao_logout_button = 2131820711;
			
			public const int com_kakao_ok_button = 2131820712;
			
			public const int com_kakao_other_kakaoaccount = 2131820713;
			
			public const int com_kakao_other_kakaoaccount_tts = 2131820714;
			
			public const int com_kakao_profile_nickname = 2131820715;
			
			public const int com_kakao_profile_userId = 2131820716;
			
			public const int com_kakao_talk_chooser_text = 2131820717;
			
			public const int com_kakao_tokeninfo_button = 2131820718;
			
			public const int com_kakao_unlink_button = 2131820719;
			
			public const int common_google_play_services_enable_button = 2131820720;
			
			public const int common_google_play_services_enable_text = 2131820721;
			
			public const int common_google_play_services_enable_title = 2131820722;
			
			public const int common_google_play_services_install_button = 2131820723;
			
			public const int common_google_play_services_install_text = 2131820724;
			
			public const int common_google_play_services_install_title = 2131820725;
			
			public const int common_google_play_services_notification_channel_name = 2131820726;
			
			public const int common_google_play_services_notification_ticker = 2131820727;
			
			public const int common_google_play_services_unknown_issue = 2131820728;
			
			public const int common_google_play_services_unsupported_text = 2131820729;
			
			public const int common_google_play_services_update_button = 2131820730;
			
			public const int common_google_play_services_update_text = 2131820731;
			
			public const int common_google_play_services_update_title = 2131820732;
			
			public const int common_google_play_services_updating_text = 2131820733;
			
			public const int common_google_play_services_wear_update_text = 2131820734;
			
			public const int common_open_on_phone = 2131820735;
			
			public const int common_signin_button_text = 2131820736;
			
			public const int common_signin_button_text_long = 2131820737;
			
			public const int continue_button = 2131820738;
			
			public const int conversion_popup_content = 2131820739;
			
			public const int conversion_popup_title = 2131820740;
			
			public const int conversion_popup_yes = 2131820741;
			
			public const int conversion_trigger_answer_1 = 2131820742;
			
			public const int conversion_trigger_answer_2 = 2131820743;
			
			public const int conversion_trigger_brian_text = 2131820744;
			
			public const int copy_toast_msg = 2131820745;
			
			public const int core_com_kakao_sdk_loading = 2131820746;
			
			public const int credentials_missing = 2131820747;
			
			public const int customisation_balloon_title = 2131820748;
			
			public const int customisation_confirm_button = 2131820749;
			
			public const int customisation_guidance_high = 2131820750;
			
			public const int customisation_guidance_low = 2131820751;
			
			public const int customisation_guidance_title = 2131820752;
			
			public const int customisation_length_session_title = 2131820753;
			
			public const int customisation_mini_session_title = 2131820754;
			
			public const int customisation_minisession_button_timepicker = 2131820755;
			
			public const int customisation_minisession_title_timepicker = 2131820756;
			
			public const int customisation_session_title = 2131820757;
			
			public const int customisation_spoken_guidance_title = 2131820758;
			
			public const int customisation_title = 2131820759;
			
			public const int daily_mini_session_notification_clicked_answer_yes = 2131820760;
			
			public const int daily_mini_session_notification_clicked_question = 2131820761;
			
			public const int daily_mini_session_notification_clicked_question_answer_no = 2131820762;
			
			public const int dashboard_7day_trial_promotion_banner = 2131820763;
			
			public const int dashboard_promotion_banner = 2131820764;
			
			public const int dashboard_subtitle = 2131820765;
			
			public const int debug_server = 2131820766;
			
			public const int debug_submit_button = 2131820767;
			
			public const int debug_title = 2131820768;
			
			public const int debug_training_variant = 2131820769;
			
			public const int default_web_client_id = 2131820770;
			
			public const int discover_brian_instruction_level_speech = 2131820771;
			
			public const int discover_brian_session_length_speech = 2131820772;
			
			public const int ease_read_permission_content = 2131820773;
			
			public const int ease_read_permission_title = 2131820774;
			
			public const int email_not_valid = 2131820775;
			
			public const int enable_pushnotifications_content = 2131820776;
			
			public const int enable_pushnotifications_title = 2131820777;
			
			public const int enter_name_prompt = 2131820778;
			
			public const int error_popup_positive_button = 2131820779;
			
			public const int exo_controls_fastforward_description = 2131820780;
			
			public const int exo_controls_fullscreen_description = 2131820781;
			
			public const int exo_controls_hide = 2131820782;
			
			public const int exo_controls_next_description = 2131820783;
			
			public const int exo_controls_pause_description = 2131820784;
			
			public const int exo_controls_play_description = 2131820785;
			
			public const int exo_controls_previous_description = 2131820786;
			
			public const int exo_controls_repeat_all_description = 2131820787;
			
			public const int exo_controls_repeat_off_description = 2131820788;
			
			public const int exo_controls_repeat_one_description = 2131820789;
			
			public const int exo_controls_rewind_description = 2131820790;
			
			public const int exo_controls_show = 2131820791;
			
			public const int exo_controls_shuffle_off_description = 2131820792;
			
			public const int exo_controls_shuffle_on_description = 2131820793;
			
			public const int exo_controls_stop_description = 2131820794;
			
			public const int exo_controls_vr_description = 2131820795;
			
			public const int exo_download_completed = 2131820796;
			
			public const int exo_download_description = 2131820797;
			
			public const int exo_download_downloading = 2131820798;
			
			public const int exo_download_failed = 2131820799;
			
			public const int exo_download_notification_channel_name = 2131820800;
			
			public const int exo_download_removing = 2131820801;
			
			public const int exo_item_list = 2131820802;
			
			public const int exo_track_bitrate = 2131820803;
			
			public const int exo_track_mono = 2131820804;
			
			public const int exo_track_resolution = 2131820805;
			
			public const int exo_track_role_alternate = 2131820806;
			
			public const int exo_track_role_closed_captions = 2131820807;
			
			public const int exo_track_role_commentary = 2131820808;
			
			public const int exo_track_role_supplementary = 2131820809;
			
			public const int exo_track_selection_auto = 2131820810;
			
			public const int exo_track_selection_none = 2131820811;
			
			public const int exo_track_selection_title_audio = 2131820812;
			
			public const int exo_track_selection_title_text = 2131820813;
			
			public const int exo_track_selection_title_video = 2131820814;
			
			public const int exo_track_stereo = 2131820815;
			
			public const int exo_track_surround = 2131820816;
			
			public const int exo_track_surround_5_point_1 = 2131820817;
			
			public const int exo_track_surround_7_point_1 = 2131820818;
			
			public const int exo_track_unknown = 2131820819;
			
			public const int fab_transformation_scrim_behavior = 2131820820;
			
			public const int fab_transformation_sheet_behavior = 2131820821;
			
			public const int facebook_alternative = 2131820822;
			
			public const int facebook_app_id = 2131820823;
			
			public const int fallback_menu_item_copy_link = 2131820824;
			
			public const int fallback_menu_item_open_in_browser = 2131820825;
			
			public const int fallback_menu_item_share_link = 2131820826;
			
			public const int faq_title = 2131820827;
			
			public const int faq_url = 2131820828;
			
			public const int fb_login_protocol_scheme = 2131820829;
			
			public const int fcm_fallback_notification_channel_label = 2131820830;
			
			public const int fear = 2131820831;
			
			public const int feedback_input_brian_speech = 2131820832;
			
			public const int feedback_input_prompt = 2131820833;
			
			public const int firebase_database_url = 2131820834;
			
			public const int first_session_start_button = 2131820835;
			
			public const int first_video_description = 2131820836;
			
			public const int first_video_name = 2131820837;
			
			public const int free_course_complete_brian_text = 2131820838;
			
			public const int gcm_defaultSenderId = 2131820839;
			
			public const int generic_bridge_close = 2131820840;
			
			public const int google_api_key = 2131820841;
			
			public const int google_app_id = 2131820842;
			
			public const int google_client_id = 2131820843;
			
			public const int google_crash_reporting_api_key = 2131820844;
			
			public const int google_storage_bucket = 2131820845;
			
			public const int guidance_long = 2131820846;
			
			public const int guidance_medium = 2131820847;
			
			public const int guidance_short = 2131820848;
			
			public const int healthkit_edit_permission_button = 2131820849;
			
			public const int healthkit_edit_permission_speech_disabled = 2131820850;
			
			public const int healthkit_edit_permission_speech_enabled = 2131820851;
			
			public const int healthkit_permission_denied = 2131820852;
			
			public const int healthkit_permission_granted = 2131820853;
			
			public const int healthkit_settings = 2131820854;
			
			public const int help_option_0 = 2131820855;
			
			public const int help_option_1 = 2131820856;
			
			public const int help_option_2 = 2131820857;
			
			public const int help_option_3 = 2131820858;
			
			public const int help_option_4 = 2131820859;
			
			public const int help_option_5 = 2131820860;
			
			public const int help_option_6 = 2131820861;
			
			public const int help_question_default_1 = 2131820862;
			
			public const int help_question_default_2 = 2131820863;
			
			public const int help_question_default_3 = 2131820864;
			
			public const int help_title = 2131820865;
			
			public const int hide_bottom_view_on_scroll_behavior = 2131820866;
			
			public const int i_already_have_account_button = 2131820867;
			
			public const int image_upload_chooser_text = 2131820869;
			
			public const int im_new_here_button = 2131820868;
			
			public const int inspirational_quote_1 = 2131820870;
			
			public const int inspirational_quote_10 = 2131820871;
			
			public const int inspirational_quote_2 = 2131820872;
			
			public const int inspirational_quote_3 = 2131820873;
			
			public const int inspirational_quote_4 = 2131820874;
			
			public const int inspirational_quote_5 = 2131820875;
			
			public const int inspirational_quote_6 = 2131820876;
			
			public const int inspirational_quote_7 = 2131820877;
			
			public const int inspirational_quote_8 = 2131820878;
			
			public const int inspirational_quote_9 = 2131820879;
			
			public const int inspirational_quote_title_1 = 2131820880;
			
			public const int inspirational_quote_title_2 = 2131820881;
			
			public const int inspirational_quote_title_3 = 2131820882;
			
			public const int inspirational_quote_title_4 = 2131820883;
			
			public const int invalid_credentials = 2131820884;
			
			public const int invalid_input = 2131820885;
			
			public const int language_changed_atlogin_button = 2131820886;
			
			public const int language_changed_atlogin_message = 2131820887;
			
			public const int language_changed_atlogin_title = 2131820888;
			
			public const int language_code = 2131820889;
			
			public const int language_de = 2131820890;
			
			public const int language_en = 2131820891;
			
			public const int languagechange_inprogress = 2131820892;
			
			public const int languagechanged_button = 2131820893;
			
			public const int languagechanged_title = 2131820894;
			
			public const int last_mini_session_daily_reminder_content = 2131820895;
			
			public const int last_mini_session_daily_reminder_title = 2131820896;
			
			public const int last_raining_reminder_notification_content = 2131820897;
			
			public const int last_ruhtine_extra_session_reminder_notification_content = 2131820898;
			
			public const int last_ruhtine_extra_session_reminder_notification_promise_content = 2131820899;
			
			public const int last_ruhtine_extra_session_reminder_notification_promise_title = 2131820900;
			
			public const int last_ruhtine_extra_session_reminder_notification_title = 2131820901;
			
			public const int last_ruhtine_go_to_bed_reminder_notification_content = 2131820902;
			
			public const int last_ruhtine_go_to_bed_reminder_notification_title = 2131820903;
			
			public const int last_session_of_training_finished_brian_text = 2131820904;
			
			public const int last_training_reminder_notification_title = 2131820905;
			
			public const int library_name = 2131820906;
			
			public const int log_in_text = 2131820907;
			
			public const int login_alternative = 2131820908;
			
			public const int login_button = 2131820909;
			
			public const int login_email_prompt = 2131820910;
			
			public const int login_error_popup_title = 2131820911;
			
			public const int login_facebook = 2131820912;
			
			public const int login_forgot_pass_button = 2131820913;
			
			public const int login_google = 2131820914;
			
			public const int login_method = 2131820915;
			
			public const int login_password_prompt = 2131820916;
			
			public const int login_submit_button = 2131820917;
			
			public const int login_title = 2131820918;
			
			public const int login_tou_check = 2131820919;
			
			public const int logout_button = 2131820920;
			
			public const int longTimeToken_fail = 2131820921;
			
			public const int mail_already_exists = 2131820922;
			
			public const int main_menu_bug_report = 2131820923;
			
			public const int main_menu_faq = 2131820924;
			
			public const int main_menu_health = 2131820925;
			
			public const int main_menu_language = 2131820926;
			
			public const int main_menu_policy = 2131820927;
			
			public const int main_menu_push = 2131820928;
			
			public const int main_menu_rhutine_morning_notification = 2131820929;
			
			public const int main_menu_rhutine_night_notification = 2131820930;
			
			public const int main_menu_rhutine_night_notification_subtitle = 2131820931;
			
			public const int main_menu_tos = 2131820932;
			
			public const int menu_bug_report_popup_cancel_button = 2131820933;
			
			public const int menu_bug_report_popup_prompt = 2131820934;
			
			public const int menu_bug_report_popup_submit_button = 2131820935;
			
			public const int menu_bug_report_popup_title = 2131820936;
			
			public const int menu_course_settings = 2131820937;
			
			public const int menu_courses = 2131820938;
			
			public const int menu_dashboard = 2131820939;
			
			public const int menu_debug = 2131820940;
			
			public const int menu_help = 2131820941;
			
			public const int menu_minisession = 2131820942;
			
			public const int menu_premium = 2131820943;
			
			public const int menu_restore_purchase = 2131820944;
			
			public const int menu_science = 2131820945;
			
			public const int menu_section_account = 2131820946;
			
			public const int menu_section_others = 2131820947;
			
			public const int menu_section_personalisation = 2131820948;
			
			public const int menu_selection_account = 2131820949;
			
			public const int menu_selection_others = 2131820950;
			
			public const int menu_settings = 2131820951;
			
			public const int menu_sos = 2131820952;
			
			public const int menu_tou = 2131820953;
			
			public const int menu_tou_approval_missing_popup = 2131820954;
			
			public const int menu_tou_approval_missing_popup_btn = 2131820955;
			
			public const int menu_tou_approval_missing_popup_title = 2131820956;
			
			public const int menu_version_display = 2131820957;
			
			public const int menu_videos = 2131820958;
			
			public const int message_for_ssl_warning = 2131820959;
			
			public const int messenger_send_button_text = 2131820960;
			
			public const int mini_session_daily_reminder_content_1 = 2131820961;
			
			public const int mini_session_daily_reminder_content_2 = 2131820962;
			
			public const int mini_session_daily_reminder_content_3 = 2131820963;
			
			public const int mini_session_daily_reminder_content_4 = 2131820964;
			
			public const int mini_session_daily_reminder_content_5 = 2131820965;
			
			public const int mini_session_daily_reminder_content_6 = 2131820966;
			
			public const int mini_session_daily_reminder_content_7 = 2131820967;
			
			public const int mini_session_daily_reminder_content_8 = 2131820968;
			
			public const int mini_session_daily_reminder_title_1 = 2131820969;
			
			public const int mini_session_daily_reminder_title_2 = 2131820970;
			
			public const int mini_session_daily_reminder_title_3 = 2131820971;
			
			public const int mini_session_daily_reminder_title_4 = 2131820972;
			
			public const int mini_session_daily_reminder_title_5 = 2131820973;
			
			public const int mini_session_daily_reminder_title_6 = 2131820974;
			
			public const int mini_session_daily_reminder_title_7 = 2131820975;
			
			public const int mini_session_daily_reminder_title_8 = 2131820976;
			
			public const int mini_session_promise_popup_message = 2131820977;
			
			public const int mini_session_promise_popup_no = 2131820978;
			
			public const int mini_session_promise_popup_title = 2131820979;
			
			public const int mini_session_promise_popup_yes = 2131820980;
			
			public const int mini_session_reminder_disabled_confirmation = 2131820981;
			
			public const int minisession_toggle_notification = 2131820982;
			
			public const int minisession_toggle_notification_subtitle = 2131820983;
			
			public const int month_1 = 2131820984;
			
			public const int month_10 = 2131820985;
			
			public const int month_11 = 2131820986;
			
			public const int month_12 = 2131820987;
			
			public const int month_2 = 2131820988;
			
			public const int month_3 = 2131820989;
			
			public const int month_4 = 2131820990;
			
			public const int month_5 = 2131820991;
			
			public const int month_6 = 2131820992;
			
			public const int month_7 = 2131820993;
			
			public const int month_8 = 2131820994;
			
			public const int month_9 = 2131820995;
			
			public const int mood_0 = 2131820996;
			
			public const int mood_1 = 2131820997;
			
			public const int mood_2 = 2131820998;
			
			public const int mood_3 = 2131820999;
			
			public const int mood_4 = 2131821000;
			
			public const int mood_5 = 2131821001;
			
			public const int mood_6 = 2131821002;
			
			public const int mood_feedback_default = 2131821003;
			
			public const int mood_question_default_1 = 2131821004;
			
			public const int mood_question_default_2 = 2131821005;
			
			public const int mood_question_default_3 = 2131821006;
			
			public const int mtrl_chip_close_icon_content_description = 2131821007;
			
			public const int name_input_empty_msg = 2131821008;
			
			public const int new_course_coming_soon = 2131821009;
			
			public const int notifications_paused_inactivity = 2131821010;
			
			public const int onboarding_after_training_1_answer_1 = 2131821011;
			
			public const int onboarding_after_training_1_answer_2 = 2131821012;
			
			public const int onboarding_after_training_1_answer_3 = 2131821013;
			
			public const int onboarding_after_training_1_question = 2131821014;
			
			public const int onboarding_after_training_1_question_feedback = 2131821015;
			
			public const int onboarding_experience_answer_experienced = 2131821016;
			
			public const int onboarding_experience_answer_none = 2131821017;
			
			public const int onboarding_experience_answer_some = 2131821018;
			
			public const int onboarding_experience_answer_unknown = 2131821019;
			
			public const int onboarding_experience_question = 2131821020;
			
			public const int onboarding_final_speach = 2131821021;
			
			public const int onboarding_final_speach_ok_button = 2131821022;
			
			public const int onboarding_login_email = 2131821023;
			
			public const int onboarding_login_facebook = 2131821024;
			
			public const int onboarding_login_google = 2131821025;
			
			public const int onboarding_login_option_question = 2131821026;
			
			public const int onboarding_main_problem_answer_1 = 2131821027;
			
			public const int onboarding_main_problem_answer_2 = 2131821028;
			
			public const int onboarding_main_problem_answer_3 = 2131821029;
			
			public const int onboarding_main_problem_answer_4 = 2131821030;
			
			public const int onboarding_main_problem_answer_5 = 2131821031;
			
			public const int onboarding_main_problem_answer_6 = 2131821032;
			
			public const int onboarding_main_problem_answer_7 = 2131821033;
			
			public const int onboarding_main_problem_question = 2131821034;
			
			public const int onboarding_name_greeting_speach = 2131821035;
			
			public const int Onboarding_Post_Questions_Button = 2131820545;
			
			public const int Onboarding_Post_Questions_Text = 2131820546;
			
			public const int Onboarding_Post_Questions_Title = 2131820547;
			
			public const int onboarding_post_registration_description = 2131821036;
			
			public const int onboarding_post_registration_title = 2131821037;
			
			public const int onboarding_propose_program_answer_1 = 2131821038;
			
			public const int onboarding_propose_program_question = 2131821039;
			
			public const int onboarding_pushnotification_answer_1 = 2131821040;
			
			public const int onboarding_pushnotification_cancel = 2131821041;
			
			public const int onboarding_pushnotification_settings = 2131821042;
			
			public const int Onboarding_Question_1 = 2131820548;
			
			public const int Onboarding_Question_2 = 2131820549;
			
			public const int Onboarding_Question_2_Answer_1 = 2131820550;
			
			public const int Onboarding_Question_2_Answer_2 = 2131820551;
			
			public const int Onboarding_Question_2_Answer_3 = 2131820552;
			
			public const int Onboarding_Question_2_Answer_4 = 2131820553;
			
			public const int Onboarding_Question_2_Answer_5 = 2131820554;
			
			public const int Onboarding_Question_2_Answer_6 = 2131820555;
			
			public const int Onboarding_Question_3 = 2131820556;
			
			public const int Onboarding_Question_3_Answer_1 = 2131820557;
			
			public const int Onboarding_Question_3_Answer_2 = 2131820558;
			
			public const int Onboarding_Question_3_Answer_3 = 2131820559;
			
			public const int Onboarding_Question_3_Answer_4 = 2131820560;
			
			public const int Onboarding_Question_3_Answer_5 = 2131820561;
			
			public const int Onboarding_Question_4 = 2131820562;
			
			public const int Onboarding_Question_4_Answer_1 = 2131820563;
			
			public const int Onboarding_Question_4_Answer_2 = 2131820564;
			
			public const int Onboarding_Question_4_Answer_3 = 2131820565;
			
			public const int Onboarding_Question_4_Answer_4 = 2131820566;
			
			public const int Onboarding_Question_5 = 2131820567;
			
			public const int Onboarding_Question_Continue_Button = 2131820568;
			
			public const int onboarding_training_start_speach = 2131821043;
			
			public const int onboarding_v0001_propose_program_question = 2131821044;
			
			public const int onboarding_v0001_propose_pushnotifications_question = 2131821045;
			
			public const int onboarding_v0001_training_start_speach = 2131821046;
			
			public const int onboarding_v0001_video_question = 2131821047;
			
			public const int onboarding_video_answer_1 = 2131821048;
			
			public const int onboarding_video_question = 2131821049;
			
			public const int onboarding_volume_answer_1 = 2131821050;
			
			public const int onboarding_volume_question = 2131821051;
			
			public const int onboarding_welcome_speach = 2131821052;
			
			public const int open_pushnotification_settings = 2131821053;
			
			public const int password_recover_new_password_input = 2131821054;
			
			public const int password_recovery_new_password_content = 2131821055;
			
			public const int password_recovery_new_password_title = 2131821056;
			
			public const int password_recovery_popup_content = 2131821057;
			
			public const int password_recovery_popup_negative_button = 2131821058;
			
			public const int password_recovery_popup_positive_buton = 2131821059;
			
			public const int password_recovery_popup_positive_button = 2131821060;
			
			public const int password_recovery_popup_title = 2131821061;
			
			public const int password_recovery_savebutton = 2131821062;
			
			public const int password_recovery_view_content = 2131821063;
			
			public const int password_recovery_view_send_button = 2131821064;
			
			public const int password_recovery_view_title = 2131821065;
			
			public const int password_toggle_content_description = 2131821066;
			
			public const int password_too_short = 2131821067;
			
			public const int past = 2131821068;
			
			public const int path_arrow = 2131821069;
			
			public const int path_cources_icon = 2131821070;
			
			public const int path_drawer = 2131821071;
			
			public const int path_password_eye = 2131821072;
			
			public const int path_password_eye_mask_strike_through = 2131821073;
			
			public const int path_password_eye_mask_visible = 2131821074;
			
			public const int path_password_strike_through = 2131821075;
			
			public const int path_pause = 2131821076;
			
			public const int path_play = 2131821077;
			
			public const int path_stop = 2131821078;
			
			public const int play_session_button = 2131821079;
			
			public const int poweredby = 2131821080;
			
			public const int Pre_Onboarding_Screen_Button = 2131820569;
			
			public const int Pre_Onboarding_Screen_Text = 2131820570;
			
			public const int Pre_Onboarding_Screen_Title = 2131820571;
			
			public const int privacy_policy_title = 2131821081;
			
			public const int profile_error_content = 2131821082;
			
			public const int profile_error_ok_button = 2131821083;
			
			public const int profile_error_title = 2131821084;
			
			public const int profile_submit_button = 2131821085;
			
			public const int profile_view_close = 2131821086;
			
			public const int pushnotification_permission_reminder = 2131821087;
			
			public const int pushnotifications_required_content = 2131821088;
			
			public const int pushnotifications_required_title = 2131821089;
			
			public const int rating_brian_speech_question_answer_good = 2131821090;
			
			public const int rating_brian_speech_question_answer_neutral = 2131821091;
			
			public const int rating_feedback_done_thanks = 2131821092;
			
			public const int rating_feedback_popup_cancel_button = 2131821093;
			
			public const int rating_feedback_popup_content = 2131821094;
			
			public const int rating_feedback_popup_prompt = 2131821095;
			
			public const int rating_feedback_popup_submit_button = 2131821096;
			
			public const int rating_feedback_popup_title = 2131821097;
			
			public const int rating_popup_content = 2131821098;
			
			public const int rating_popup_dislike_button = 2131821099;
			
			public const int rating_popup_like_button = 2131821100;
			
			public const int rating_popup_neutral_button = 2131821101;
			
			public const int rating_popup_social_dislike_button = 2131821102;
			
			public const int rating_popup_social_like_button = 2131821103;
			
			public const int rating_popup_social_neutral_button = 2131821104;
			
			public const int rating_popup_social_title = 2131821105;
			
			public const int rating_popup_title = 2131821106;
			
			public const int rating_task_initial_brian_question = 2131821107;
			
			public const int rating_task_initial_brian_question_answer_bad = 2131821108;
			
			public const int rating_task_initial_brian_question_answer_good = 2131821109;
			
			public const int rating_task_initial_brian_question_answer_neutral = 2131821110;
			
			public const int recovery_error_content = 2131821111;
			
			public const int recovery_error_positive_button = 2131821112;
			
			public const int recovery_error_title = 2131821113;
			
			public const int register_alternative = 2131821114;
			
			public const int register_submit_button = 2131821115;
			
			public const int register_submit_button_facebook = 2131821116;
			
			public const int register_submit_button_google = 2131821117;
			
			public const int register_title = 2131821118;
			
			public const int registration_error_popup_title = 2131821119;
			
			public const int repeating_mini_session_answer_disabled_0 = 2131821120;
			
			public const int repeating_mini_session_answer_disabled_1 = 2131821121;
			
			public const int repeating_mini_session_answer_enabled_0 = 2131821122;
			
			public const int repeating_mini_session_answer_enabled_1 = 2131821123;
			
			public const int repeating_mini_session_question_disabled = 2131821124;
			
			public const int repeating_mini_session_question_enabled = 2131821125;
			
			public const int repeating_mini_session_question_no_confirm = 2131821126;
			
			public const int repeating_mini_session_time_selected_confirm = 2131821127;
			
			public const int repeating_mini_session_time_selection_canceled = 2131821128;
			
			public const int restore_purchase_completed = 2131821129;
			
			public const int restore_purchase_completed_title = 2131821130;
			
			public const int rhutine_ask_minisession_description = 2131821131;
			
			public const int rhutine_ask_minisession_title = 2131821132;
			
			public const int rhutine_ask_minisession_toggle_text = 2131821133;
			
			public const int rhutine_finished_thankyou_button = 2131821134;
			
			public const int rhutine_finished_thankyou_content = 2131821135;
			
			public const int rhutine_finished_thankyou_title = 2131821136;
			
			public const int rhutine_morningoption_0 = 2131821137;
			
			public const int rhutine_morningoption_1 = 2131821138;
			
			public const int rhutine_morningoption_2 = 2131821139;
			
			public const int rhutine_morningoption_3 = 2131821140;
			
			public const int rhutine_morningoption_4 = 2131821141;
			
			public const int rhutine_morningoption_description = 2131821142;
			
			public const int rhutine_morningoption_title = 2131821143;
			
			public const int rhutine_night_option_timepicker_title = 2131821144;
			
			public const int rhutine_night_pption_timepicker_button = 2131821145;
			
			public const int rhutine_nightoption_description = 2131821146;
			
			public const int rhutine_nightoption_title = 2131821147;
			
			public const int rhutine_nightoption_toggle_text = 2131821148;
			
			public const int roboto_black = 2131821149;
			
			public const int roboto_condensed = 2131821150;
			
			public const int roboto_light = 2131821151;
			
			public const int roboto_medium = 2131821152;
			
			public const int roboto_regular = 2131821153;
			
			public const int roboto_thin = 2131821154;
			
			public const int ruhtine_build_morning_routine_answer_1 = 2131821155;
			
			public const int ruhtine_build_morning_routine_answer_2 = 2131821156;
			
			public const int ruhtine_build_morning_routine_brian_speech = 2131821157;
			
			public const int ruhtine_confirm_skip_extra_session_answer_no = 2131821158;
			
			public const int ruhtine_confirm_skip_extra_session_answer_yes = 2131821159;
			
			public const int ruhtine_confirm_skip_extra_session_question = 2131821160;
			
			public const int ruhtine_extra_session_notification_clicked_answer_yes = 2131821161;
			
			public const int ruhtine_extra_session_notification_clicked_question = 2131821162;
			
			public const int ruhtine_extra_session_notification_clicked_question_answer_no = 2131821163;
			
			public const int ruhtine_extra_session_reminder_confirmation = 2131821164;
			
			public const int ruhtine_extra_session_reminder_confirmation_not_promised = 2131821165;
			
			public const int ruhtine_extra_session_reminder_notification_content = 2131821166;
			
			public const int ruhtine_extra_session_reminder_notification_promise_content = 2131821167;
			
			public const int ruhtine_extra_session_reminder_notification_promise_title = 2131821168;
			
			public const int ruhtine_extra_session_reminder_notification_title = 2131821169;
			
			public const int ruhtine_extra_session_reminder_promise_answer_no = 2131821170;
			
			public const int ruhtine_extra_session_reminder_promise_answer_yes = 2131821171;
			
			public const int ruhtine_extra_session_reminder_promise_question = 2131821172;
			
			public const int ruhtine_go_to_bed_answer_1 = 2131821173;
			
			public const int ruhtine_go_to_bed_answer_2 = 2131821174;
			
			public const int ruhtine_go_to_bed_answer_2_feedback = 2131821175;
			
			public const int ruhtine_go_to_bed_answer_2_feedback_confirmation = 2131821176;
			
			public const int ruhtine_go_to_bed_notification_answer_1 = 2131821177;
			
			public const int ruhtine_go_to_bed_notification_answer_2 = 2131821178;
			
			public const int ruhtine_go_to_bed_notification_clicked_question = 2131821179;
			
			public const int ruhtine_go_to_bed_question = 2131821180;
			
			public const int ruhtine_go_to_bed_reminder_notification_content_1 = 2131821181;
			
			public const int ruhtine_go_to_bed_reminder_notification_content_2 = 2131821182;
			
			public const int ruhtine_go_to_bed_reminder_notification_content_3 = 2131821183;
			
			public const int ruhtine_go_to_bed_reminder_notification_content_4 = 2131821184;
			
			public const int ruhtine_go_to_bed_reminder_notification_title_1 = 2131821185;
			
			public const int ruhtine_go_to_bed_reminder_notification_title_2 = 2131821186;
			
			public const int ruhtine_go_to_bed_reminder_notification_title_3 = 2131821187;
			
			public const int ruhtine_go_to_bed_reminder_notification_title_4 = 2131821188;
			
			public const int ruhtine_go_to_bed_time_selected_feedback = 2131821189;
			
			public const int ruhtine_morning_reminder_skipped_speech = 2131821190;
			
			public const int ruhtine_morning_reminder_skipped_speech_confirmation = 2131821191;
			
			public const int ruhtine_onboarding_1_minute_session_answer_no = 2131821192;
			
			public const int ruhtine_onboarding_1_minute_session_answer_yes = 2131821193;
			
			public const int ruhtine_onboarding_1_minute_session_question = 2131821194;
			
			public const int ruhtine_onboarding_canceled_speech = 2131821195;
			
			public const int ruhtine_onboarding_canceled_speech_ok_button = 2131821196;
			
			public const int ruhtine_onboarding_register_speech = 2131821197;
			
			public const int ruhtine_onboarding_training_start_speech = 2131821198;
			
			public const int ruhtine_onboarding_video_answer_1 = 2131821199;
			
			public const int ruhtine_onboarding_video_question = 2131821200;
			
			public const int ruhtine_pushnotification_permission_question = 2131821201;
			
			public const int ruhtine_pushnotification_permission_question_answer = 2131821202;
			
			public const int ruhtine_see_you_tomorrow_confirm_button = 2131821203;
			
			public const int ruhtine_see_you_tomorrow_speech = 2131821204;
			
			public const int science_title = 2131821205;
			
			public const int science_url = 2131821206;
			
			public const int science_view_json = 2131821207;
			
			public const int search_menu_title = 2131821208;
			
			public const int second_video_description = 2131821209;
			
			public const int second_video_name = 2131821210;
			
			public const int send_feedback_button = 2131821211;
			
			public const int sessionToken_fail = 2131821212;
			
			public const int session_download_failed_error_content = 2131821213;
			
			public const int session_download_failed_error_title = 2131821214;
			
			public const int session_download_failed_nointernet_button = 2131821215;
			
			public const int session_download_failed_nointernet_content = 2131821216;
			
			public const int session_download_failed_nointernet_title = 2131821217;
			
			public const int session_instruction_level_answer_0 = 2131821218;
			
			public const int session_instruction_level_answer_1 = 2131821219;
			
			public const int session_instruction_level_answer_2 = 2131821220;
			
			public const int session_instruction_level_feedback_default = 2131821221;
			
			public const int session_instruction_level_question_default_1 = 2131821222;
			
			public const int session_instruction_level_question_default_2 = 2131821223;
			
			public const int session_instruction_level_question_default_3 = 2131821224;
			
			public const int session_instruction_level_question_from_after_session_1 = 2131821225;
			
			public const int session_instruction_level_question_from_after_session_2 = 2131821226;
			
			public const int session_instruction_level_question_from_after_session_3 = 2131821227;
			
			public const int session_length_answer = 2131821228;
			
			public const int session_length_feedback_default = 2131821229;
			
			public const int session_length_question_default_1 = 2131821230;
			
			public const int session_length_question_default_2 = 2131821231;
			
			public const int session_length_question_default_3 = 2131821232;
			
			public const int session_length_question_from_after_session_1 = 2131821233;
			
			public const int session_length_question_from_after_session_2 = 2131821234;
			
			public const int session_length_question_from_after_session_3 = 2131821235;
			
			public const int session_not_yet_ready_popup_content = 2131821236;
			
			public const int session_not_yet_ready_popup_ok_button = 2131821237;
			
			public const int session_not_yet_ready_popup_title = 2131821238;
			
			public const int setup_mini_session_banner = 2131821239;
			
			public const int setup_mini_session_button_no = 2131821240;
			
			public const int setup_mini_session_button_yes = 2131821241;
			
			public const int setup_mini_session_time_alert_confirm = 2131821242;
			
			public const int setup_mini_session_title = 2131821243;
			
			public const int sevenday_trial_description = 2131821244;
			
			public const int sevenday_trial_title = 2131821245;
			
			public const int short_onboarding_pushnotification_permission_question = 2131821246;
			
			public const int sign_in = 2131821247;
			
			public const int sign_out = 2131821248;
			
			public const int sleep = 2131821249;
			
			public const int start_second_video_choice = 2131821250;
			
			public const int start_third_video_choice = 2131821251;
			
			public const int status_bar_notification_info_overflow = 2131821252;
			
			public const int stress = 2131821253;
			
			public const int survey_thankyou_card_button = 2131821254;
			
			public const int survey_thankyou_card_title = 2131821255;
			
			public const int tabbar_1 = 2131821256;
			
			public const int tabbar_2 = 2131821257;
			
			public const int tabbar_3 = 2131821258;
			
			public const int tabbar_4 = 2131821259;
			
			public const int third_video_description = 2131821260;
			
			public const int third_video_name = 2131821261;
			
			public const int title_for_ssl_warning = 2131821262;
			
			public const int tos_title = 2131821263;
			
			public const int tos_url = 2131821264;
			
			public const int training_10_tag_1 = 2131821265;
			
			public const int training_10_tag_2 = 2131821266;
			
			public const int training_11_tag_1 = 2131821267;
			
			public const int training_11_tag_2 = 2131821268;
			
			public const int training_1_tag_1 = 2131821269;
			
			public const int training_1_tag_2 = 2131821270;
			
			public const int training_2_tag_1 = 2131821271;
			
			public const int training_2_tag_2 = 2131821272;
			
			public const int training_3_tag_1 = 2131821273;
			
			public const int training_3_tag_2 = 2131821274;
			
			public const int training_4_tag_1 = 2131821275;
			
			public const int training_4_tag_2 = 2131821276;
			
			public const int training_5_tag_1 = 2131821277;
			
			public const int training_5_tag_2 = 2131821278;
			
			public const int training_6_tag_1 = 2131821279;
			
			public const int training_6_tag_2 = 2131821280;
			
			public const int training_7_tag_1 = 2131821281;
			
			public const int training_7_tag_2 = 2131821282;
			
			public const int training_8_tag_1 = 2131821283;
			
			public const int training_8_tag_2 = 2131821284;
			
			public const int training_9_tag_1 = 2131821285;
			
			public const int training_9_tag_2 = 2131821286;
			
			public const int training_description_1 = 2131821287;
			
			public const int training_description_10 = 2131821288;
			
			public const int training_description_11 = 2131821289;
			
			public const int training_description_2 = 2131821290;
			
			public const int training_description_3 = 2131821291;
			
			public const int training_description_4 = 2131821292;
			
			public const int training_description_5 = 2131821293;
			
			public const int training_description_6 = 2131821294;
			
			public const int training_description_7 = 2131821295;
			
			public const int training_description_8 = 2131821296;
			
			public const int training_description_9 = 2131821297;
			
			public const int training_description_fallback = 2131821298;
			
			public const int training_detail_purchasebutton = 2131821299;
			
			public const int training_detail_selectbutton = 2131821300;
			
			public const int training_name_1 = 2131821301;
			
			public const int training_name_10 = 2131821302;
			
			public const int training_name_11 = 2131821303;
			
			public const int training_name_2 = 2131821304;
			
			public const int training_name_3 = 2131821305;
			
			public const int training_name_4 = 2131821306;
			
			public const int training_name_5 = 2131821307;
			
			public const int training_name_6 = 2131821308;
			
			public const int training_name_7 = 2131821309;
			
			public const int training_name_8 = 2131821310;
			
			public const int training_name_9 = 2131821311;
			
			public const int training_name_fallback = 2131821312;
			
			public const int training_reminder_answer_disabled_0 = 2131821313;
			
			public const int training_reminder_answer_disabled_1 = 2131821314;
			
			public const int training_reminder_answer_enabled_0 = 2131821315;
			
			public const int training_reminder_answer_enabled_1 = 2131821316;
			
			public const int training_reminder_cancel_time_selection = 2131821317;
			
			public const int training_reminder_confirm_time_selection = 2131821318;
			
			public const int training_reminder_disabled_confirmation = 2131821319;
			
			public const int training_reminder_disabled_question_default = 2131821320;
			
			public const int training_reminder_enabled_question_default = 2131821321;
			
			public const int training_reminder_feedback_default = 2131821322;
			
			public const int training_reminder_notification_content_1 = 2131821323;
			
			public const int training_reminder_notification_content_10 = 2131821324;
			
			public const int training_reminder_notification_content_11 = 2131821325;
			
			public const int training_reminder_notification_content_12 = 2131821326;
			
			public const int training_reminder_notification_content_13 = 2131821327;
			
			public const int training_reminder_notification_content_14 = 2131821328;
			
			public const int training_reminder_notification_content_15 = 2131821329;
			
			public const int training_reminder_notification_content_2 = 2131821330;
			
			public const int training_reminder_notification_content_3 = 2131821331;
			
			public const int training_reminder_notification_content_4 = 2131821332;
			
			public const int training_reminder_notification_content_5 = 2131821333;
			
			public const int training_reminder_notification_content_6 = 2131821334;
			
			public const int training_reminder_notification_content_7 = 2131821335;
			
			public const int training_reminder_notification_content_8 = 2131821336;
			
			public const int training_reminder_notification_content_9 = 2131821337;
			
			public const int training_reminder_notification_title = 2131821338;
			
			public const int training_reminder_selection_subtitle_0 = 2131821339;
			
			public const int training_reminder_selection_subtitle_1 = 2131821340;
			
			public const int training_reminder_selection_subtitle_2 = 2131821341;
			
			public const int training_reminder_selection_subtitle_3 = 2131821342;
			
			public const int training_reminder_selection_subtitle_4 = 2131821343;
			
			public const int training_reminder_selection_title_1 = 2131821344;
			
			public const int training_reminder_selection_title_2 = 2131821345;
			
			public const int training_reminder_selection_title_3 = 2131821346;
			
			public const int training_reminder_selection_title_4 = 2131821347;
			
			public const int training_reminder_time_selection_popup_title = 2131821348;
			
			public const int training_reminder_time_updated = 2131821349;
			
			public const int training_selection_teaser_default_release_text = 2131821350;
			
			public const int training_teaser = 2131821351;
			
			public const int training_teaser_popup_content = 2131821352;
			
			public const int training_teaser_popup_positive_button = 2131821353;
			
			public const int trainings_title = 2131821354;
			
			public const int trainingsessiontitle_10_33 = 2131821355;
			
			public const int trainingsessiontitle_10_83 = 2131821356;
			
			public const int trainingsessiontitle_11_1 = 2131821357;
			
			public const int trainingsessiontitle_11_10 = 2131821358;
			
			public const int trainingsessiontitle_11_2 = 2131821359;
			
			public const int trainingsessiontitle_11_3 = 2131821360;
			
			public const int trainingsessiontitle_11_4 = 2131821361;
			
			public const int trainingsessiontitle_11_5 = 2131821362;
			
			public const int trainingsessiontitle_11_6 = 2131821363;
			
			public const int trainingsessiontitle_11_7 = 2131821364;
			
			public const int trainingsessiontitle_11_8 = 2131821365;
			
			public const int trainingsessiontitle_11_9 = 2131821366;
			
			public const int trainingsessiontitle_1_1 = 2131821367;
			
			public const int trainingsessiontitle_1_10 = 2131821368;
			
			public const int trainingsessiontitle_1_2 = 2131821369;
			
			public const int trainingsessiontitle_1_3 = 2131821370;
			
			public const int trainingsessiontitle_1_4 = 2131821371;
			
			public const int trainingsessiontitle_1_5 = 2131821372;
			
			public const int trainingsessiontitle_1_6 = 2131821373;
			
			public const int trainingsessiontitle_1_7 = 2131821374;
			
			public const int trainingsessiontitle_1_8 = 2131821375;
			
			public const int trainingsessiontitle_1_9 = 2131821376;
			
			public const int trainingsessiontitle_2_1 = 2131821377;
			
			public const int trainingsessiontitle_2_10 = 2131821378;
			
			public const int trainingsessiontitle_2_2 = 2131821379;
			
			public const int trainingsessiontitle_2_3 = 2131821380;
			
			public const int trainingsessiontitle_2_4 = 2131821381;
			
			public const int trainingsessiontitle_2_5 = 2131821382;
			
			public const int trainingsessiontitle_2_6 = 2131821383;
			
			public const int trainingsessiontitle_2_7 = 2131821384;
			
			public const int trainingsessiontitle_2_8 = 2131821385;
			
			public const int trainingsessiontitle_2_9 = 2131821386;
			
			public const int trainingsessiontitle_3_1 = 2131821387;
			
			public const int trainingsessiontitle_3_10 = 2131821388;
			
			public const int trainingsessiontitle_3_2 = 2131821389;
			
			public const int trainingsessiontitle_3_3 = 2131821390;
			
			public const int trainingsessiontitle_3_4 = 2131821391;
			
			public const int trainingsessiontitle_3_5 = 2131821392;
			
			public const int trainingsessiontitle_3_6 = 2131821393;
			
			public const int trainingsessiontitle_3_7 = 2131821394;
			
			public const int trainingsessiontitle_3_8 = 2131821395;
			
			public const int trainingsessiontitle_3_9 = 2131821396;
			
			public const int trainingsessiontitle_4_1 = 2131821397;
			
			public const int trainingsessiontitle_4_10 = 2131821398;
			
			public const int trainingsessiontitle_4_2 = 2131821399;
			
			public const int trainingsessiontitle_4_3 = 2131821400;
			
			public const int trainingsessiontitle_4_4 = 2131821401;
			
			public const int trainingsessiontitle_4_5 = 2131821402;
			
			public const int trainingsessiontitle_4_6 = 2131821403;
			
			public const int trainingsessiontitle_4_7 = 2131821404;
			
			public const int trainingsessiontitle_4_8 = 2131821405;
			
			public const int trainingsessiontitle_4_9 = 2131821406;
			
			public const int trainingsessiontitle_5_1 = 2131821407;
			
			public const int trainingsessiontitle_5_10 = 2131821408;
			
			public const int trainingsessiontitle_5_2 = 2131821409;
			
			public const int trainingsessiontitle_5_3 = 2131821410;
			
			public const int trainingsessiontitle_5_4 = 2131821411;
			
			public const int trainingsessiontitle_5_5 = 2131821412;
			
			public const int trainingsessiontitle_5_6 = 2131821413;
			
			public const int trainingsessiontitle_5_7 = 2131821414;
			
			public const int trainingsessiontitle_5_8 = 2131821415;
			
			public const int trainingsessiontitle_5_9 = 2131821416;
			
			public const int trainingsessiontitle_6_1 = 2131821417;
			
			public const int trainingsessiontitle_6_10 = 2131821418;
			
			public const int trainingsessiontitle_6_11 = 2131821419;
			
			public const int trainingsessiontitle_6_12 = 2131821420;
			
			public const int trainingsessiontitle_6_13 = 2131821421;
			
			public const int trainingsessiontitle_6_14 = 2131821422;
			
			public const int trainingsessiontitle_6_15 = 2131821423;
			
			public const int trainingsessiontitle_6_2 = 2131821424;
			
			public const int trainingsessiontitle_6_3 = 2131821425;
			
			public const int trainingsessiontitle_6_4 = 2131821426;
			
			public const int trainingsessiontitle_6_5 = 2131821427;
			
			public const int trainingsessiontitle_6_6 = 2131821428;
			
			public const int trainingsessiontitle_6_7 = 2131821429;
			
			public const int trainingsessiontitle_6_8 = 2131821430;
			
			public const int trainingsessiontitle_6_9 = 2131821431;
			
			public const int trainingsessiontitle_7_1 = 2131821432;
			
			public const int trainingsessiontitle_7_10 = 2131821433;
			
			public const int trainingsessiontitle_7_11 = 2131821434;
			
			public const int trainingsessiontitle_7_12 = 2131821435;
			
			public const int trainingsessiontitle_7_13 = 2131821436;
			
			public const int trainingsessiontitle_7_14 = 2131821437;
			
			public const int trainingsessiontitle_7_15 = 2131821438;
			
			public const int trainingsessiontitle_7_2 = 2131821439;
			
			public const int trainingsessiontitle_7_3 = 2131821440;
			
			public const int trainingsessiontitle_7_4 = 2131821441;
			
			public const int trainingsessiontitle_7_5 = 2131821442;
			
			public const int trainingsessiontitle_7_6 = 2131821443;
			
			public const int trainingsessiontitle_7_7 = 2131821444;
			
			public const int trainingsessiontitle_7_8 = 2131821445;
			
			public const int trainingsessiontitle_7_9 = 2131821446;
			
			public const int trainingsessiontitle_8_1 = 2131821447;
			
			public const int trainingsessiontitle_8_31 = 2131821448;
			
			public const int trainingsessiontitle_8_81 = 2131821449;
			
			public const int trainingsessiontitle_9_32 = 2131821450;
			
			public const int trainingsessiontitle_9_82 = 2131821451;
			
			public const int trial_period_type_day = 2131821452;
			
			public const int trial_period_type_month = 2131821453;
			
			public const int trial_period_type_week = 2131821454;
			
			public const int user_not_found = 2131821455;
			
			public const int videos_title = 2131821456;
			
			public const int welcome_from_after_startup_1 = 2131821457;
			
			public const int welcome_from_after_startup_10 = 2131821458;
			
			public const int welcome_from_after_startup_2 = 2131821459;
			
			public const int welcome_from_after_startup_3 = 2131821460;
			
			public const int welcome_from_after_startup_4 = 2131821461;
			
			public const int welcome_from_after_startup_5 = 2131821462;
			
			public const int welcome_from_after_startup_6 = 2131821463;
			
			public const int welcome_from_after_startup_7 = 2131821464;
			
			public const int welcome_from_after_startup_8 = 2131821465;
			
			public const int welcome_from_after_startup_9 = 2131821466;
			
			public const int welcome_popup_button = 2131821467;
			
			public const int welcome_popup_description = 2131821468;
			
			public const int welcome_popup_title = 2131821469;
			
			public const int welcome_subtitle = 2131821470;
			
			public const int welcome_title = 2131821471;
			
			public const int about_title = 2131821472;
			
			public const int privacy_policy_url = 2131821473;
			
			public const int account_free = 2131821474;
			
			public const int account_premium = 2131821475;
			
			public const int trainingsessiontitle_8_2 = 2131821476;
			
			public const int trainingsessiontitle_9_1 = 2131821477;
			
			public const int trainingsessiontitle_9_2 = 2131821478;
			
			public const int trainingsessiontitle_10_1 = 2131821479;
			
			public const int trainingsessiontitle_10_2 = 2131821480;
		}
	}
}
#pragma warning restore 1591
