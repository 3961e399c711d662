#pragma warning disable 1591

namespace Ease.Droid
{
	public partial class Resource
	{
		static Resource()
		{
			global::Android.Runtime.ResourceIdManager.UpdateIdValues();
		}

		private Resource()
		{
		}

		public partial class Layout
		{
			static Layout()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}

			private Layout()
			{
			}

			// aapt resource value: 0x7f0b0000
			public const int abc_action_bar_title_item = 2131558400;

			// aapt resource value: 0x7f0b0001
			public const int abc_action_bar_up_container = 2131558401;

			// aapt resource value: 0x7f0b0002
			public const int abc_action_menu_item_layout = 2131558402;

			// aapt resource value: 0x7f0b0003
			public const int abc_action_menu_layout = 2131558403;

			// aapt resource value: 0x7f0b0004
			public const int abc_action_mode_bar = 2131558404;

			// aapt resource value: 0x7f0b0005
			public const int abc_action_mode_close_item_material = 2131558405;

			// aapt resource value: 0x7f0b0006
			public const int abc_activity_chooser_view = 2131558406;

			// aapt resource value: 0x7f0b0007
			public const int abc_activity_chooser_view_list_item = 2131558407;

			// aapt resource value: 0x7f0b0008
			public const int abc_alert_dialog_button_bar_material = 2131558408;

			// aapt resource value: 0x7f0b0009
			public const int abc_alert_dialog_material = 2131558409;

			// aapt resource value: 0x7f0b000a
			public const int abc_alert_dialog_title_material = 2131558410;

			// aapt resource value: 0x7f0b000b
			public const int abc_cascading_menu_item_layout = 2131558411;

			// aapt resource value: 0x7f0b000c
			public const int abc_dialog_title_material = 2131558412;

			// aapt resource value: 0x7f0b000d
			public const int abc_expanded_menu_layout = 2131558413;

			// aapt resource value: 0x7f0b000e
			public const int abc_list_menu_item_checkbox = 2131558414;

			// aapt resource value: 0x7f0b000f
			public const int abc_list_menu_item_icon = 2131558415;

			// aapt resource value: 0x7f0b0010
			public const int abc_list_menu_item_layout = 2131558416;

			// aapt resource value: 0x7f0b0011
			public const int abc_list_menu_item_radio = 2131558417;

			// aapt resource value: 0x7f0b0012
			public const int abc_popup_menu_header_item_layout = 2131558418;

			// aapt resource value: 0x7f0b0013
			public const int abc_popup_menu_item_layout = 2131558419;

			// aapt resource value: 0x7f0b0014
			public const int abc_screen_content_include = 2131558420;

			// aapt resource value: 0x7f0b0015
			public const int abc_screen_simple = 2131558421;

			// aapt resource value: 0x7f0b0016
			public const int abc_screen_simple_overlay_action_mode = 2131558422;

			// aapt resource value: 0x7f0b0017
			public const int abc_screen_toolbar = 2131558423;

			// aapt resource value: 0x7f0b0018
			public const int abc_search_dropdown_item_icons_2line = 2131558424;

			// aapt resource value: 0x7f0b0019
			public const int abc_search_view = 2131558425;

			// aapt resource value: 0x7f0b001a
			public const int abc_select_dialog_material = 2131558426;

			// aapt resource value: 0x7f0b001b
			public const int abc_tooltip = 2131558427;

			// aapt resource value: 0x7f0b001c
			public const int activity_article_viewer = 2131558428;

			// aapt resource value: 0x7f0b001d
			public const int activity_checkout = 2131558429;

			// aapt resource value: 0x7f0b001e
			public const int activity_checkout_container = 2131558430;

			// aapt resource value: 0x7f0b001f
			public const int activity_debug = 2131558431;

			// aapt resource value: 0x7f0b0020
			public const int activity_easetabbar = 2131558432;

			// aapt resource value: 0x7f0b0021
			public const int activity_generic_bridge = 2131558433;

			// aapt resource value: 0x7f0b0022
			public const int activity_kakao_webview = 2131558434;

			// aapt resource value: 0x7f0b0023
			public const int activity_login = 2131558435;

			// aapt resource value: 0x7f0b0024
			public const int activity_onboarding_video = 2131558436;

			// aapt resource value: 0x7f0b0025
			public const int activity_passwordrecovery = 2131558437;

			// aapt resource value: 0x7f0b0026
			public const int activity_session_detail = 2131558438;

			// aapt resource value: 0x7f0b0027
			public const int activity_setup_cycle = 2131558439;

			// aapt resource value: 0x7f0b0028
			public const int activity_splash = 2131558440;

			// aapt resource value: 0x7f0b0029
			public const int activity_training_detail = 2131558441;

			// aapt resource value: 0x7f0b002a
			public const int activity_welcome = 2131558442;

			// aapt resource value: 0x7f0b002b
			public const int base_card = 2131558443;

			// aapt resource value: 0x7f0b002c
			public const int browser_actions_context_menu_page = 2131558444;

			// aapt resource value: 0x7f0b002d
			public const int browser_actions_context_menu_row = 2131558445;

			// aapt resource value: 0x7f0b002e
			public const int center_toolbar = 2131558446;

			// aapt resource value: 0x7f0b002f
			public const int com_facebook_activity_layout = 2131558447;

			// aapt resource value: 0x7f0b0030
			public const int com_facebook_device_auth_dialog_fragment = 2131558448;

			// aapt resource value: 0x7f0b0031
			public const int com_facebook_login_fragment = 2131558449;

			// aapt resource value: 0x7f0b0032
			public const int com_facebook_smart_device_dialog_fragment = 2131558450;

			// aapt resource value: 0x7f0b0033
			public const int com_facebook_tooltip_bubble = 2131558451;

			// aapt resource value: 0x7f0b0034
			public const int content_account_card = 2131558452;

			// aapt resource value: 0x7f0b0035
			public const int content_account_multioption = 2131558453;

			// aapt resource value: 0x7f0b0036
			public const int content_article = 2131558454;

			// aapt resource value: 0x7f0b0037
			public const int content_auth_card = 2131558455;

			// aapt resource value: 0x7f0b0038
			public const int content_base_selection_card = 2131558456;

			// aapt resource value: 0x7f0b0039
			public const int content_checkout_card = 2131558457;

			// aapt resource value: 0x7f0b003a
			public const int content_checkout_freetrial = 2131558458;

			// aapt resource value: 0x7f0b003b
			public const int content_coming_soon = 2131558459;

			// aapt resource value: 0x7f0b003c
			public const int content_customisation_bottom = 2131558460;

			// aapt resource value: 0x7f0b003d
			public const int content_customisation_item = 2131558461;

			// aapt resource value: 0x7f0b003e
			public const int content_minisession_account_toggle = 2131558462;

			// aapt resource value: 0x7f0b003f
			public const int content_minisession_toggle = 2131558463;

			// aapt resource value: 0x7f0b0040
			public const int content_passwordrecovery_card = 2131558464;

			// aapt resource value: 0x7f0b0041
			public const int content_popup_app_rating = 2131558465;

			// aapt resource value: 0x7f0b0042
			public const int content_popup_app_rating_social = 2131558466;

			// aapt resource value: 0x7f0b0043
			public const int content_popup_bridge_survey = 2131558467;

			// aapt resource value: 0x7f0b0044
			public const int content_popup_downloading = 2131558468;

			// aapt resource value: 0x7f0b0045
			public const int content_popup_message = 2131558469;

			// aapt resource value: 0x7f0b0046
			public const int content_rhutine_basepopup = 2131558470;

			// aapt resource value: 0x7f0b0047
			public const int content_session_bottom = 2131558471;

			// aapt resource value: 0x7f0b0048
			public const int content_session_overview_cell = 2131558472;

			// aapt resource value: 0x7f0b0049
			public const int content_session_progress_view = 2131558473;

			// aapt resource value: 0x7f0b004a
			public const int content_setup_cycle_card = 2131558474;

			// aapt resource value: 0x7f0b004c
			public const int content_trainings_overview = 2131558476;

			// aapt resource value: 0x7f0b004b
			public const int content_training_selectioncard = 2131558475;

			// aapt resource value: 0x7f0b004d
			public const int content_welcome_popup = 2131558477;

			// aapt resource value: 0x7f0b004e
			public const int custom_dialog = 2131558478;

			// aapt resource value: 0x7f0b004f
			public const int design_bottom_navigation_item = 2131558479;

			// aapt resource value: 0x7f0b0050
			public const int design_bottom_sheet_dialog = 2131558480;

			// aapt resource value: 0x7f0b0051
			public const int design_layout_snackbar = 2131558481;

			// aapt resource value: 0x7f0b0052
			public const int design_layout_snackbar_include = 2131558482;

			// aapt resource value: 0x7f0b0053
			public const int design_layout_tab_icon = 2131558483;

			// aapt resource value: 0x7f0b0054
			public const int design_layout_tab_text = 2131558484;

			// aapt resource value: 0x7f0b0055
			public const int design_menu_item_action_area = 2131558485;

			// aapt resource value: 0x7f0b0056
			public const int design_navigation_item = 2131558486;

			// aapt resource value: 0x7f0b0057
			public const int design_navigation_item_header = 2131558487;

			// aapt resource value: 0x7f0b0058
			public const int design_navigation_item_separator = 2131558488;

			// aapt resource value: 0x7f0b0059
			public const int design_navigation_item_subheader = 2131558489;

			// aapt resource value: 0x7f0b005a
			public const int design_navigation_menu = 2131558490;

			// aapt resource value: 0x7f0b005b
			public const int design_navigation_menu_item = 2131558491;

			// aapt resource value: 0x7f0b005c
			public const int design_text_input_password_icon = 2131558492;

			// aapt resource value: 0x7f0b005d
			public const int exo_list_divider = 2131558493;

			// aapt resource value: 0x7f0b005e
			public const int exo_playback_control_view = 2131558494;

			// aapt resource value: 0x7f0b005f
			public const int exo_player_control_view = 2131558495;

			// aapt resource value: 0x7f0b0060
			public const int exo_player_view = 2131558496;

			// aapt resource value: 0x7f0b0061
			public const int exo_simple_player_view = 2131558497;

			// aapt resource value: 0x7f0b0062
			public const int exo_track_selection_dialog = 2131558498;

			// aapt resource value: 0x7f0b0063
			public const int fragment_account = 2131558499;

			// aapt resource value: 0x7f0b0064
			public const int fragment_base_selection = 2131558500;

			// aapt resource value: 0x7f0b0065
			public const int fragment_onboarding_setup = 2131558501;

			// aapt resource value: 0x7f0b0066
			public const int fragment_overview_courses = 2131558502;

			// aapt resource value: 0x7f0b0067
			public const int fragment_session_overview = 2131558503;

			// aapt resource value: 0x7f0b0068
			public const int fragment_setup = 2131558504;

			// aapt resource value: 0x7f0b0069
			public const int fragment_setup_mini_teaser = 2131558505;

			// aapt resource value: 0x7f0b006a
			public const int fragment_video_player = 2131558506;

			// aapt resource value: 0x7f0b006b
			public const int FullScreenContainer = 2131558507;

			// aapt resource value: 0x7f0b006c
			public const int kakao_login_layout = 2131558508;

			// aapt resource value: 0x7f0b006d
			public const int layout_login_dialog = 2131558509;

			// aapt resource value: 0x7f0b006e
			public const int layout_login_item = 2131558510;

			// aapt resource value: 0x7f0b006f
			public const int messenger_button_send_blue_large = 2131558511;

			// aapt resource value: 0x7f0b0070
			public const int messenger_button_send_blue_round = 2131558512;

			// aapt resource value: 0x7f0b0071
			public const int messenger_button_send_blue_small = 2131558513;

			// aapt resource value: 0x7f0b0072
			public const int messenger_button_send_white_large = 2131558514;

			// aapt resource value: 0x7f0b0073
			public const int messenger_button_send_white_round = 2131558515;

			// aapt resource value: 0x7f0b0074
			public const int messenger_button_send_white_small = 2131558516;

			// aapt resource value: 0x7f0b0075
			public const int mtrl_layout_snackbar = 2131558517;

			// aapt resource value: 0x7f0b0076
			public const int mtrl_layout_snackbar_include = 2131558518;

			// aapt resource value: 0x7f0b0077
			public const int notification_action = 2131558519;

			// aapt resource value: 0x7f0b0078
			public const int notification_action_tombstone = 2131558520;

			// aapt resource value: 0x7f0b0079
			public const int notification_media_action = 2131558521;

			// aapt resource value: 0x7f0b007a
			public const int notification_media_cancel_action = 2131558522;

			// aapt resource value: 0x7f0b007b
			public const int notification_template_big_media = 2131558523;

			// aapt resource value: 0x7f0b007c
			public const int notification_template_big_media_custom = 2131558524;

			// aapt resource value: 0x7f0b007d
			public const int notification_template_big_media_narrow = 2131558525;

			// aapt resource value: 0x7f0b007e
			public const int notification_template_big_media_narrow_custom = 2131558526;

			// aapt resource value: 0x7f0b007f
			public const int notification_template_custom_big = 2131558527;

			// aapt resource value: 0x7f0b0080
			public const int notification_template_icon_group = 2131558528;

			// aapt resource value: 0x7f0b0081
			public const int notification_template_lines_media = 2131558529;

			// aapt resource value: 0x7f0b0082
			public const int notification_template_media = 2131558530;

			// aapt resource value: 0x7f0b0083
			public const int notification_template_media_custom = 2131558531;

			// aapt resource value: 0x7f0b0084
			public const int notification_template_part_chronometer = 2131558532;

			// aapt resource value: 0x7f0b0085
			public const int notification_template_part_time = 2131558533;

			// aapt resource value: 0x7f0b0086
			public const int select_dialog_item_material = 2131558534;

			// aapt resource value: 0x7f0b0087
			public const int select_dialog_multichoice_material = 2131558535;

			// aapt resource value: 0x7f0b0088
			public const int select_dialog_singlechoice_material = 2131558536;

			// aapt resource value: 0x7f0b0089
			public const int support_simple_spinner_dropdown_item = 2131558537;

			// aapt resource value: 0x7f0b008a
			public const int toolbar = 2131558538;
		}

		public partial class Menu
		{
			static Menu()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}

			private Menu()
			{
			}

			// aapt resource value: 0x7f0c0000
			public const int tabbarnavigation = 2131623936;
		}

		public partial class Mipmap
		{
			static Mipmap()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}

			private Mipmap()
			{
			}

			// aapt resource value: 0x7f0d0000
			public const int ic_launcher = 2131689472;

			// aapt resource value: 0x7f0d0001
			public const int ic_launcher_round = 2131689473;
		}

		public partial class Raw
		{
			static Raw()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}

			private Raw()
			{
			}

			// aapt resource value: 0x7f0e0000
			public const int extra_session = 2131755008;
		}
	}
}

#pragma warning restore 1591
