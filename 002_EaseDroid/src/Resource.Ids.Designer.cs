#pragma warning disable 1591

namespace Ease.Droid
{
	public partial class Resource
	{
		/// <summary>
		/// Identifiers of views and other named elements that layouts and code use to find each
		/// other. Every value follows the Android resource identifier layout 0xPPTTEEEE: a package
		/// byte, a type byte and a 16-bit entry index. Here the type byte is always 0x0a. For
		/// example, ALT = 0x7f0a0000 = 2131361792 is entry 0, and zoom = 0x7f0a0234 = 2131362356 is
		/// entry 0x234, which is 564. The entries are listed roughly in case-insensitive name
		/// order, not in value order, so code must not rely on where a constant sits in the list or
		/// on two neighbouring constants being consecutive. Each value in this class is distinct,
		/// and the decimal value must always match the hex in the comment above it. Names that
		/// clash with C# keywords (checked, fixed, unchecked) carry the @ prefix so they compile.
		/// They keep the same resource name.
		/// </summary>
		public class Id
		{
			
			// aapt resource value: 0x7f0a000e
			public const int accessibility_action_clickable_span = 2131361806;
			
			// aapt resource value: 0x7f0a000f
			public const int accessibility_custom_action_0 = 2131361807;
			
			// aapt resource value: 0x7f0a0010
			public const int accessibility_custom_action_1 = 2131361808;
			
			// aapt resource value: 0x7f0a0011
			public const int accessibility_custom_action_10 = 2131361809;
			
			// aapt resource value: 0x7f0a0012
			public const int accessibility_custom_action_11 = 2131361810;
			
			// aapt resource value: 0x7f0a0013
			public const int accessibility_custom_action_12 = 2131361811;
			
			// aapt resource value: 0x7f0a0014
			public const int accessibility_custom_action_13 = 2131361812;
			
			// aapt resource value: 0x7f0a0015
			public const int accessibility_custom_action_14 = 2131361813;
			
			// aapt resource value: 0x7f0a0016
			public const int accessibility_custom_action_15 = 2131361814;
			
			// aapt resource value: 0x7f0a0017
			public const int accessibility_custom_action_16 = 2131361815;
			
			// aapt resource value: 0x7f0a0018
			public const int accessibility_custom_action_17 = 2131361816;
			
			// aapt resource value: 0x7f0a0019
			public const int accessibility_custom_action_18 = 2131361817;
			
			// aapt resource value: 0x7f0a001a
			public const int accessibility_custom_action_19 = 2131361818;
			
			// aapt resource value: 0x7f0a001b
			public const int accessibility_custom_action_2 = 2131361819;
			
			// aapt resource value: 0x7f0a001c
			public const int accessibility_custom_action_20 = 2131361820;
			
			// aapt resource value: 0x7f0a001d
			public const int accessibility_custom_action_21 = 2131361821;
			
			// aapt resource value: 0x7f0a001e
			public const int accessibility_custom_action_22 = 2131361822;
			
			// aapt resource value: 0x7f0a001f
			public const int accessibility_custom_action_23 = 2131361823;
			
			// aapt resource value: 0x7f0a0020
			public const int accessibility_custom_action_24 = 2131361824;
			
			// aapt resource value: 0x7f0a0021
			public const int accessibility_custom_action_25 = 2131361825;
			
			// aapt resource value: 0x7f0a0022
			public const int accessibility_custom_action_26 = 2131361826;
			
			// aapt resource value: 0x7f0a0023
			public const int accessibility_custom_action_27 = 2131361827;
			
			// aapt resource value: 0x7f0a0024
			public const int accessibility_custom_action_28 = 2131361828;
			
			// aapt resource value: 0x7f0a0025
			public const int accessibility_custom_action_29 = 2131361829;
			
			// aapt resource value: 0x7f0a0026
			public const int accessibility_custom_action_3 = 2131361830;
			
			// aapt resource value: 0x7f0a0027
			public const int accessibility_custom_action_30 = 2131361831;
			
			// aapt resource value: 0x7f0a0028
			public const int accessibility_custom_action_31 = 2131361832;
			
			// aapt resource value: 0x7f0a0029
			public const int accessibility_custom_action_4 = 2131361833;
			
			// aapt resource value: 0x7f0a002a
			public const int accessibility_custom_action_5 = 2131361834;
			
			// aapt resource value: 0x7f0a002b
			public const int accessibility_custom_action_6 = 2131361835;
			
			// aapt resource value: 0x7f0a002c
			public const int accessibility_custom_action_7 = 2131361836;
			
			// aapt resource value: 0x7f0a002d
			public const int accessibility_custom_action_8 = 2131361837;
			
			// aapt resource value: 0x7f0a002e
			public const int accessibility_custom_action_9 = 2131361838;
			
			// aapt resource value: 0x7f0a002f
			public const int account = 2131361839;
			
			// aapt resource value: 0x7f0a0030
			public const int account_drawer_layout = 2131361840;
			
			// aapt resource value: 0x7f0a0031
			public const int account_scrollview = 2131361841;
			
			// aapt resource value: 0x7f0a0032
			public const int action0 = 2131361842;
			
			// aapt resource value: 0x7f0a0044
			public const int actions = 2131361860;
			
			// aapt resource value: 0x7f0a0033
			public const int action_bar = 2131361843;
			
			// aapt resource value: 0x7f0a0034
			public const int action_bar_activity_content = 2131361844;
			
			// aapt resource value: 0x7f0a0035
			public const int action_bar_container = 2131361845;
			
			// aapt resource value: 0x7f0a0036
			public const int action_bar_root = 2131361846;
			
			// aapt resource value: 0x7f0a0037
			public const int action_bar_spinner = 2131361847;
			
			// aapt resource value: 0x7f0a0038
			public const int action_bar_subtitle = 2131361848;
			
			// aapt resource value: 0x7f0a0039
			public const int action_bar_title = 2131361849;
			
			// aapt resource value: 0x7f0a003a
			public const int action_container = 2131361850;
			
			// aapt resource value: 0x7f0a003b
			public const int action_context_bar = 2131361851;
			
			// aapt resource value: 0x7f0a003c
			public const int action_divider = 2131361852;
			
			// aapt resource value: 0x7f0a003d
			public const int action_image = 2131361853;
			
			// aapt resource value: 0x7f0a003e
			public const int action_menu_divider = 2131361854;
			
			// aapt resource value: 0x7f0a003f
			public const int action_menu_presenter = 2131361855;
			
			// aapt resource value: 0x7f0a0040
			public const int action_mode_bar = 2131361856;
			
			// aapt resource value: 0x7f0a0041
			public const int action_mode_bar_stub = 2131361857;
			
			// aapt resource value: 0x7f0a0042
			public const int action_mode_close_button = 2131361858;
			
			// aapt resource value: 0x7f0a0043
			public const int action_text = 2131361859;
			
			// aapt resource value: 0x7f0a0045
			public const int activity_chooser_view_content = 2131361861;
			
			// aapt resource value: 0x7f0a0046
			public const int add = 2131361862;
			
			// aapt resource value: 0x7f0a0047
			public const int adjust_height = 2131361863;
			
			// aapt resource value: 0x7f0a0048
			public const int adjust_width = 2131361864;
			
			// aapt resource value: 0x7f0a0049
			public const int alertTitle = 2131361865;
			
			// aapt resource value: 0x7f0a004a
			public const int alignBounds = 2131361866;
			
			// aapt resource value: 0x7f0a004b
			public const int alignMargins = 2131361867;
			
			// aapt resource value: 0x7f0a004c
			public const int all = 2131361868;
			
			// aapt resource value: 0x7f0a0000
			public const int ALT = 2131361792;
			
			// aapt resource value: 0x7f0a004d
			public const int always = 2131361869;
			
			// aapt resource value: 0x7f0a0053
			public const int appbar = 2131361875;
			
			// aapt resource value: 0x7f0a004e
			public const int app_rating_social_image = 2131361870;
			
			// aapt resource value: 0x7f0a004f
			public const int app_rating_social_negative_button = 2131361871;
			
			// aapt resource value: 0x7f0a0050
			public const int app_rating_social_neutral_button = 2131361872;
			
			// aapt resource value: 0x7f0a0051
			public const int app_rating_social_positive_button = 2131361873;
			
			// aapt resource value: 0x7f0a0052
			public const int app_rating_social_title = 2131361874;
			
			// aapt resource value: 0x7f0a0054
			public const int arc = 2131361876;
			
			// aapt resource value: 0x7f0a0055
			public const int async = 2131361877;
			
			// aapt resource value: 0x7f0a0056
			public const int auto = 2131361878;
			
			// aapt resource value: 0x7f0a0057
			public const int automatic = 2131361879;
			
			// aapt resource value: 0x7f0a0058
			public const int backgroundAnimation = 2131361880;
			
			// aapt resource value: 0x7f0a0059
			public const int backgroundColorView = 2131361881;
			
			// aapt resource value: 0x7f0a005a
			public const int backgroundImage = 2131361882;
			
			// aapt resource value: 0x7f0a005b
			public const int backgroundRoundedCorner = 2131361883;
			
			// aapt resource value: 0x7f0a005c
			public const int backgroundVideo = 2131361884;
			
			// aapt resource value: 0x7f0a005d
			public const int balloonImage = 2131361885;
			
			// aapt resource value: 0x7f0a005e
			public const int balloon_holder = 2131361886;
			
			// aapt resource value: 0x7f0a005f
			public const int balloon_inner = 2131361887;
			
			// aapt resource value: 0x7f0a0060
			public const int balloon_outer = 2131361888;
			
			// aapt resource value: 0x7f0a0061
			public const int balloon_scrollview = 2131361889;
			
			// aapt resource value: 0x7f0a0062
			public const int barrier = 2131361890;
			
			// aapt resource value: 0x7f0a0063
			public const int beginning = 2131361891;
			
			// aapt resource value: 0x7f0a0064
			public const int bigimage = 2131361892;
			
			// aapt resource value: 0x7f0a0065
			public const int blocking = 2131361893;
			
			// aapt resource value: 0x7f0a0066
			public const int bottom = 2131361894;
			
			// aapt resource value: 0x7f0a0067
			public const int box_count = 2131361895;
			
			// aapt resource value: 0x7f0a0068
			public const int browser_actions_header_text = 2131361896;
			
			// aapt resource value: 0x7f0a0069
			public const int browser_actions_menu_item_icon = 2131361897;
			
			// aapt resource value: 0x7f0a006a
			public const int browser_actions_menu_item_text = 2131361898;
			
			// aapt resource value: 0x7f0a006b
			public const int browser_actions_menu_items = 2131361899;
			
			// aapt resource value: 0x7f0a006c
			public const int browser_actions_menu_view = 2131361900;
			
			// aapt resource value: 0x7f0a006d
			public const int button = 2131361901;
			
			// aapt resource value: 0x7f0a006e
			public const int buttonPanel = 2131361902;
			
			// aapt resource value: 0x7f0a006f
			public const int cancel_action = 2131361903;
			
			// aapt resource value: 0x7f0a0070
			public const int cancel_button = 2131361904;
			
			// aapt resource value: 0x7f0a0071
			public const int cardBackground = 2131361905;
			
			// aapt resource value: 0x7f0a0072
			public const int cardContentLayout = 2131361906;
			
			// aapt resource value: 0x7f0a0073
			public const int center = 2131361907;
			
			// aapt resource value: 0x7f0a0074
			public const int centerAnimation = 2131361908;
			
			// aapt resource value: 0x7f0a0075
			public const int centerHolder = 2131361909;
			
			// aapt resource value: 0x7f0a0076
			public const int center_horizontal = 2131361910;
			
			// aapt resource value: 0x7f0a0077
			public const int center_vertical = 2131361911;
			
			// aapt resource value: 0x7f0a0078
			public const int chains = 2131361912;
			
			// aapt resource value: 0x7f0a0079
			public const int checkbox = 2131361913;
			
			// aapt resource value: 0x7f0a007a
			public const int @checked = 2131361914;
			
			// aapt resource value: 0x7f0a007b
			public const int checkoutCardContent = 2131361915;
			
			// aapt resource value: 0x7f0a007c
			public const int checkoutCardDiscountIcon = 2131361916;
			
			// aapt resource value: 0x7f0a007d
			public const int checkoutCardDiscountTitle = 2131361917;
			
			// aapt resource value: 0x7f0a007e
			public const int checkoutCardDurationTitle = 2131361918;
			
			// aapt resource value: 0x7f0a007f
			public const int checkoutCardPrice = 2131361919;
			
			// aapt resource value: 0x7f0a0080
			public const int checkoutCardPriceLongest = 2131361920;
			
			// aapt resource value: 0x7f0a0081
			public const int checkoutCardSeparationLine = 2131361921;
			
			// aapt resource value: 0x7f0a0082
			public const int checkoutCardSeparationLineBottom = 2131361922;
			
			// aapt resource value: 0x7f0a0083
			public const int checkoutCardSubtitle = 2131361923;
			
			// aapt resource value: 0x7f0a0084
			public const int checkoutCardView = 2131361924;
			
			// aapt resource value: 0x7f0a0085
			public const int checkoutContainer = 2131361925;
			
			// aapt resource value: 0x7f0a0086
			public const int checkout_freetrial_button = 2131361926;
			
			// aapt resource value: 0x7f0a0087
			public const int checkout_freetrial_description = 2131361927;
			
			// aapt resource value: 0x7f0a0088
			public const int checkout_pager = 2131361928;
			
			// aapt resource value: 0x7f0a0089
			public const int checkout_pagerDots = 2131361929;
			
			// aapt resource value: 0x7f0a008a
			public const int checkout_purchaseHolder = 2131361930;
			
			// aapt resource value: 0x7f0a008b
			public const int checkout_title = 2131361931;
			
			// aapt resource value: 0x7f0a008c
			public const int checkout_title_invisible_holds_longest_text_for_layout = 2131361932;
			
			// aapt resource value: 0x7f0a008d
			public const int chronometer = 2131361933;
			
			// aapt resource value: 0x7f0a008e
			public const int circleProgressView = 2131361934;
			
			// aapt resource value: 0x7f0a008f
			public const int clip_horizontal = 2131361935;
			
			// aapt resource value: 0x7f0a0090
			public const int clip_vertical = 2131361936;
			
			// aapt resource value: 0x7f0a0091
			public const int closeButton = 2131361937;
			
			// aapt resource value: 0x7f0a0092
			public const int closeVideoButton = 2131361938;
			
			// aapt resource value: 0x7f0a0093
			public const int cloudBg = 2131361939;
			
			// aapt resource value: 0x7f0a0094
			public const int cloudBgAlternative = 2131361940;
			
			// aapt resource value: 0x7f0a0095
			public const int cloudBg_1 = 2131361941;
			
			// aapt resource value: 0x7f0a0096
			public const int cloudBg_2 = 2131361942;
			
			// aapt resource value: 0x7f0a0097
			public const int cloudBg_3 = 2131361943;
			
			// aapt resource value: 0x7f0a0098
			public const int cloudBg_4 = 2131361944;
			
			// aapt resource value: 0x7f0a0099
			public const int cloudContainer = 2131361945;
			
			// aapt resource value: 0x7f0a009a
			public const int cloudContainerFilled = 2131361946;
			
			// aapt resource value: 0x7f0a009b
			public const int cloudFg = 2131361947;
			
			// aapt resource value: 0x7f0a009c
			public const int cloudFgAlternative = 2131361948;
			
			// aapt resource value: 0x7f0a009d
			public const int cloudFg_1 = 2131361949;
			
			// aapt resource value: 0x7f0a009e
			public const int cloudFg_2 = 2131361950;
			
			// aapt resource value: 0x7f0a009f
			public const int cloudFg_3 = 2131361951;
			
			// aapt resource value: 0x7f0a00a0
			public const int cloudFg_4 = 2131361952;
			
			// aapt resource value: 0x7f0a00a1
			public const int cloudFilledScrollView = 2131361953;
			
			// aapt resource value: 0x7f0a00a2
			public const int cloudHolder = 2131361954;
			
			// aapt resource value: 0x7f0a00a3
			public const int cloudScrollView = 2131361955;
			
			// aapt resource value: 0x7f0a00a4
			public const int collapseActionView = 2131361956;
			
			// aapt resource value: 0x7f0a00a5
			public const int collapsing_toolbar = 2131361957;
			
			// aapt resource value: 0x7f0a00b0
			public const int completed = 2131361968;
			
			// aapt resource value: 0x7f0a00a6
			public const int com_facebook_body_frame = 2131361958;
			
			// aapt resource value: 0x7f0a00a7
			public const int com_facebook_button_xout = 2131361959;
			
			// aapt resource value: 0x7f0a00a8
			public const int com_facebook_device_auth_instructions = 2131361960;
			
			// aapt resource value: 0x7f0a00a9
			public const int com_facebook_fragment_container = 2131361961;
			
			// aapt resource value: 0x7f0a00aa
			public const int com_facebook_login_fragment_progress_bar = 2131361962;
			
			// aapt resource value: 0x7f0a00ab
			public const int com_facebook_smart_instructions_0 = 2131361963;
			
			// aapt resource value: 0x7f0a00ac
			public const int com_facebook_smart_instructions_or = 2131361964;
			
			// aapt resource value: 0x7f0a00ad
			public const int com_facebook_tooltip_bubble_view_bottom_pointer = 2131361965;
			
			// aapt resource value: 0x7f0a00ae
			public const int com_facebook_tooltip_bubble_view_text_body = 2131361966;
			
			// aapt resource value: 0x7f0a00af
			public const int com_facebook_tooltip_bubble_view_top_pointer = 2131361967;
			
			// aapt resource value: 0x7f0a00b2
			public const int confirmation_code = 2131361970;
			
			// aapt resource value: 0x7f0a00b1
			public const int confirmButton = 2131361969;
			
			// aapt resource value: 0x7f0a00b3
			public const int container = 2131361971;
			
			// aapt resource value: 0x7f0a00b4
			public const int content = 2131361972;
			
			// aapt resource value: 0x7f0a00b5
			public const int contentPanel = 2131361973;
			
			// aapt resource value: 0x7f0a00b6
			public const int content_container = 2131361974;
			
			// aapt resource value: 0x7f0a00b7
			public const int continueButton = 2131361975;
			
			// aapt resource value: 0x7f0a00b8
			public const int controls_root = 2131361976;
			
			// aapt resource value: 0x7f0a00b9
			public const int coordinator = 2131361977;
			
			// aapt resource value: 0x7f0a00ba
			public const int courseOverview = 2131361978;
			
			// aapt resource value: 0x7f0a00bb
			public const int courseTitle = 2131361979;
			
			// aapt resource value: 0x7f0a00bc
			public const int crashButton = 2131361980;
			
			// aapt resource value: 0x7f0a00bd
			public const int cta_button = 2131361981;
			
			// aapt resource value: 0x7f0a00be
			public const int cta_button_inner = 2131361982;
			
			// aapt resource value: 0x7f0a0001
			public const int CTRL = 2131361793;
			
			// aapt resource value: 0x7f0a00bf
			public const int custom = 2131361983;
			
			// aapt resource value: 0x7f0a00c2
			public const int customisation_ballooncolour_title = 2131361986;
			
			// aapt resource value: 0x7f0a00c3
			public const int customisation_guidance_less = 2131361987;
			
			// aapt resource value: 0x7f0a00c4
			public const int customisation_guidance_more = 2131361988;
			
			// aapt resource value: 0x7f0a00c5
			public const int customisation_guidance_title = 2131361989;
			
			// aapt resource value: 0x7f0a00c6
			public const int customisation_minisession_subtitle = 2131361990;
			
			// aapt resource value: 0x7f0a00c7
			public const int customisation_minisession_switch = 2131361991;
			
			// aapt resource value: 0x7f0a00c8
			public const int customisation_minisession_time = 2131361992;
			
			// aapt resource value: 0x7f0a00c9
			public const int customisation_minisession_title = 2131361993;
			
			// aapt resource value: 0x7f0a00ca
			public const int customisation_session_duration_title = 2131361994;
			
			// aapt resource value: 0x7f0a00cb
			public const int customisation_title = 2131361995;
			
			// aapt resource value: 0x7f0a00c0
			public const int customPanel = 2131361984;
			
			// aapt resource value: 0x7f0a00c1
			public const int custom_dialog_layout_design_user_input = 2131361985;
			
			// aapt resource value: 0x7f0a00cc
			public const int dark = 2131361996;
			
			// aapt resource value: 0x7f0a00cd
			public const int dashboardScrollContentView = 2131361997;
			
			// aapt resource value: 0x7f0a0002
			public const int DebugSubmitButton = 2131361794;
			
			// aapt resource value: 0x7f0a00ce
			public const int debugTrainingVariantLabel = 2131361998;
			
			// aapt resource value: 0x7f0a00cf
			public const int debug_drawer_layout = 2131361999;
			
			// aapt resource value: 0x7f0a00d0
			public const int decor_content_parent = 2131362000;
			
			// aapt resource value: 0x7f0a00d1
			public const int default_activity_button = 2131362001;
			
			// aapt resource value: 0x7f0a00d2
			public const int description = 2131362002;
			
			// aapt resource value: 0x7f0a00d3
			public const int design_bottom_sheet = 2131362003;
			
			// aapt resource value: 0x7f0a00d4
			public const int design_menu_item_action_area = 2131362004;
			
			// aapt resource value: 0x7f0a00d5
			public const int design_menu_item_action_area_stub = 2131362005;
			
			// aapt resource value: 0x7f0a00d6
			public const int design_menu_item_text = 2131362006;
			
			// aapt resource value: 0x7f0a00d7
			public const int design_navigation_view = 2131362007;
			
			// aapt resource value: 0x7f0a00d8
			public const int dialog_button = 2131362008;
			
			// aapt resource value: 0x7f0a00d9
			public const int dimensions = 2131362009;
			
			// aapt resource value: 0x7f0a00da
			public const int direct = 2131362010;
			
			// aapt resource value: 0x7f0a00db
			public const int disableHome = 2131362011;
			
			// aapt resource value: 0x7f0a00dc
			public const int display_always = 2131362012;
			
			// aapt resource value: 0x7f0a00dd
			public const int domainCardView = 2131362013;
			
			// aapt resource value: 0x7f0a00de
			public const int downloadProgressBar = 2131362014;
			
			// aapt resource value: 0x7f0a00df
			public const int drawer_layout = 2131362015;
			
			// aapt resource value: 0x7f0a00e0
			public const int editListView = 2131362016;
			
			// aapt resource value: 0x7f0a00e1
			public const int edit_query = 2131362017;
			
			// aapt resource value: 0x7f0a00e2
			public const int editcycleArrow = 2131362018;
			
			// aapt resource value: 0x7f0a00e3
			public const int editcycleArrowImage = 2131362019;
			
			// aapt resource value: 0x7f0a00e4
			public const int editcycleCellSubTitle = 2131362020;
			
			// aapt resource value: 0x7f0a00e5
			public const int editcycleCellTitle = 2131362021;
			
			// aapt resource value: 0x7f0a00e6
			public const int editcycleCellTopHolder = 2131362022;
			
			// aapt resource value: 0x7f0a00e7
			public const int editcycleContentHolder = 2131362023;
			
			// aapt resource value: 0x7f0a00e8
			public const int emailAuthCard = 2131362024;
			
			// aapt resource value: 0x7f0a00e9
			public const int end = 2131362025;
			
			// aapt resource value: 0x7f0a00ea
			public const int end_padder = 2131362026;
			
			// aapt resource value: 0x7f0a00eb
			public const int enterAlways = 2131362027;
			
			// aapt resource value: 0x7f0a00ec
			public const int enterAlwaysCollapsed = 2131362028;
			
			// aapt resource value: 0x7f0a00ed
			public const int exitUntilCollapsed = 2131362029;
			
			// aapt resource value: 0x7f0a0106
			public const int exoplayervideoview = 2131362054;
			
			// aapt resource value: 0x7f0a00ee
			public const int exo_ad_overlay = 2131362030;
			
			// aapt resource value: 0x7f0a00ef
			public const int exo_artwork = 2131362031;
			
			// aapt resource value: 0x7f0a00f0
			public const int exo_buffering = 2131362032;
			
			// aapt resource value: 0x7f0a00f1
			public const int exo_content_frame = 2131362033;
			
			// aapt resource value: 0x7f0a00f2
			public const int exo_controller = 2131362034;
			
			// aapt resource value: 0x7f0a00f3
			public const int exo_controller_placeholder = 2131362035;
			
			// aapt resource value: 0x7f0a00f4
			public const int exo_duration = 2131362036;
			
			// aapt resource value: 0x7f0a00f5
			public const int exo_error_message = 2131362037;
			
			// aapt resource value: 0x7f0a00f6
			public const int exo_ffwd = 2131362038;
			
			// aapt resource value: 0x7f0a00f7
			public const int exo_next = 2131362039;
			
			// aapt resource value: 0x7f0a00f8
			public const int exo_overlay = 2131362040;
			
			// aapt resource value: 0x7f0a00f9
			public const int exo_pause = 2131362041;
			
			// aapt resource value: 0x7f0a00fa
			public const int exo_play = 2131362042;
			
			// aapt resource value: 0x7f0a00fb
			public const int exo_position = 2131362043;
			
			// aapt resource value: 0x7f0a00fc
			public const int exo_prev = 2131362044;
			
			// aapt resource value: 0x7f0a00fd
			public const int exo_progress = 2131362045;
			
			// aapt resource value: 0x7f0a00fe
			public const int exo_progress_placeholder = 2131362046;
			
			// aapt resource value: 0x7f0a00ff
			public const int exo_repeat_toggle = 2131362047;
			
			// aapt resource value: 0x7f0a0100
			public const int exo_rew = 2131362048;
			
			// aapt resource value: 0x7f0a0101
			public const int exo_shuffle = 2131362049;
			
			// aapt resource value: 0x7f0a0102
			public const int exo_shutter = 2131362050;
			
			// aapt resource value: 0x7f0a0103
			public const int exo_subtitles = 2131362051;
			
			// aapt resource value: 0x7f0a0104
			public const int exo_track_selection_view = 2131362052;
			
			// aapt resource value: 0x7f0a0105
			public const int exo_vr = 2131362053;
			
			// aapt resource value: 0x7f0a0107
			public const int expand_activities_button = 2131362055;
			
			// aapt resource value: 0x7f0a0108
			public const int expanded_menu = 2131362056;
			
			// aapt resource value: 0x7f0a0109
			public const int fill = 2131362057;
			
			// aapt resource value: 0x7f0a010c
			public const int filled = 2131362060;
			
			// aapt resource value: 0x7f0a010a
			public const int fill_horizontal = 2131362058;
			
			// aapt resource value: 0x7f0a010b
			public const int fill_vertical = 2131362059;
			
			// aapt resource value: 0x7f0a010d
			public const int firstTag = 2131362061;
			
			// aapt resource value: 0x7f0a010e
			public const int fit = 2131362062;
			
			// aapt resource value: 0x7f0a010f
			public const int @fixed = 2131362063;
			
			// aapt resource value: 0x7f0a0110
			public const int fixed_height = 2131362064;
			
			// aapt resource value: 0x7f0a0111
			public const int fixed_width = 2131362065;
			
			// aapt resource value: 0x7f0a0112
			public const int footer = 2131362066;
			
			// aapt resource value: 0x7f0a0113
			public const int forever = 2131362067;
			
			// aapt resource value: 0x7f0a0114
			public const int fragment_container = 2131362068;
			
			// aapt resource value: 0x7f0a0115
			public const int fragment_container_view_tag = 2131362069;
			
			// aapt resource value: 0x7f0a0116
			public const int fullScreenContainer = 2131362070;
			
			// aapt resource value: 0x7f0a0117
			public const int fullscreenProgress = 2131362071;
			
			// aapt resource value: 0x7f0a0003
			public const int FUNCTION = 2131361795;
			
			// aapt resource value: 0x7f0a0118
			public const int ghost_view = 2131362072;
			
			// aapt resource value: 0x7f0a0119
			public const int ghost_view_holder = 2131362073;
			
			// aapt resource value: 0x7f0a011a
			public const int glide_custom_view_target_tag = 2131362074;
			
			// aapt resource value: 0x7f0a011b
			public const int gone = 2131362075;
			
			// aapt resource value: 0x7f0a011c
			public const int gradient_bg = 2131362076;
			
			// aapt resource value: 0x7f0a011d
			public const int grid_container = 2131362077;
			
			// aapt resource value: 0x7f0a011f
			public const int groups = 2131362079;
			
			// aapt resource value: 0x7f0a011e
			public const int group_divider = 2131362078;
			
			// aapt resource value: 0x7f0a0120
			public const int guidanceHolder = 2131362080;
			
			// aapt resource value: 0x7f0a0121
			public const int guidance_seekbard = 2131362081;
			
			// aapt resource value: 0x7f0a0122
			public const int guideline30 = 2131362082;
			
			// aapt resource value: 0x7f0a0123
			public const int guideline50 = 2131362083;
			
			// aapt resource value: 0x7f0a0124
			public const int guideline80 = 2131362084;
			
			// aapt resource value: 0x7f0a0125
			public const int guidelineHor50 = 2131362085;
			
			// aapt resource value: 0x7f0a0126
			public const int guidelineVert30 = 2131362086;
			
			// aapt resource value: 0x7f0a0127
			public const int guidelineVert70 = 2131362087;
			
			// aapt resource value: 0x7f0a0128
			public const int hardware = 2131362088;
			
			// aapt resource value: 0x7f0a0129
			public const int headline = 2131362089;
			
			// aapt resource value: 0x7f0a012a
			public const int helpItemContent = 2131362090;
			
			// aapt resource value: 0x7f0a012b
			public const int helpItemTitle = 2131362091;
			
			// aapt resource value: 0x7f0a012c
			public const int help_progressBar = 2131362092;
			
			// aapt resource value: 0x7f0a012d
			public const int help_recycler_view = 2131362093;
			
			// aapt resource value: 0x7f0a012e
			public const int home = 2131362094;
			
			// aapt resource value: 0x7f0a012f
			public const int homeAsUp = 2131362095;
			
			// aapt resource value: 0x7f0a0130
			public const int horizontal = 2131362096;
			
			// aapt resource value: 0x7f0a0131
			public const int icon = 2131362097;
			
			// aapt resource value: 0x7f0a0132
			public const int icon_group = 2131362098;
			
			// aapt resource value: 0x7f0a0133
			public const int icon_only = 2131362099;
			
			// aapt resource value: 0x7f0a0134
			public const int ifRoom = 2131362100;
			
			// aapt resource value: 0x7f0a0135
			public const int image = 2131362101;
			
			// aapt resource value: 0x7f0a0136
			public const int inapppurchases = 2131362102;
			
			// aapt resource value: 0x7f0a0137
			public const int info = 2131362103;
			
			// aapt resource value: 0x7f0a0138
			public const int info_banner = 2131362104;
			
			// aapt resource value: 0x7f0a0139
			public const int inline = 2131362105;
			
			// aapt resource value: 0x7f0a013a
			public const int invisible = 2131362106;
			
			// aapt resource value: 0x7f0a013b
			public const int italic = 2131362107;
			
			// aapt resource value: 0x7f0a013c
			public const int item_touch_helper_previous_elevation = 2131362108;
			
			// aapt resource value: 0x7f0a013d
			public const int labeled = 2131362109;
			
			// aapt resource value: 0x7f0a013e
			public const int languageSwitchCell = 2131362110;
			
			// aapt resource value: 0x7f0a013f
			public const int large = 2131362111;
			
			// aapt resource value: 0x7f0a0140
			public const int largeLabel = 2131362112;
			
			// aapt resource value: 0x7f0a0141
			public const int layoutEmail = 2131362113;
			
			// aapt resource value: 0x7f0a0142
			public const int layoutPassword = 2131362114;
			
			// aapt resource value: 0x7f0a0143
			public const int layoutUserName = 2131362115;
			
			// aapt resource value: 0x7f0a0144
			public const int left = 2131362116;
			
			// aapt resource value: 0x7f0a0145
			public const int lengthHolder = 2131362117;
			
			// aapt resource value: 0x7f0a0146
			public const int light = 2131362118;
			
			// aapt resource value: 0x7f0a0147
			public const int line1 = 2131362119;
			
			// aapt resource value: 0x7f0a0148
			public const int line3 = 2131362120;
			
			// aapt resource value: 0x7f0a0149
			public const int listMode = 2131362121;
			
			// aapt resource value: 0x7f0a014a
			public const int list_item = 2131362122;
			
			// aapt resource value: 0x7f0a014b
			public const int loadingPanel = 2131362123;
			
			// aapt resource value: 0x7f0a014c
			public const int lockImage = 2131362124;
			
			// aapt resource value: 0x7f0a0004
			public const int LoginFacebookButtonSimple = 2131361796;
			
			// aapt resource value: 0x7f0a0005
			public const int LoginForgotFassButton = 2131361797;
			
			// aapt resource value: 0x7f0a0006
			public const int LoginGoogleButton = 2131361798;
			
			// aapt resource value: 0x7f0a0007
			public const int LoginMailButtonSimple = 2131361799;
			
			// aapt resource value: 0x7f0a0008
			public const int LoginMailContainer = 2131361800;
			
			// aapt resource value: 0x7f0a0009
			public const int LoginSubmitButton = 2131361801;
			
			// aapt resource value: 0x7f0a014d
			public const int loginTouCheck = 2131362125;
			
			// aapt resource value: 0x7f0a014e
			public const int login_close_button = 2131362126;
			
			// aapt resource value: 0x7f0a014f
			public const int login_close_layout = 2131362127;
			
			// aapt resource value: 0x7f0a0150
			public const int login_list_view = 2131362128;
			
			// aapt resource value: 0x7f0a0151
			public const int login_method_icon = 2131362129;
			
			// aapt resource value: 0x7f0a0152
			public const int login_method_layout = 2131362130;
			
			// aapt resource value: 0x7f0a0153
			public const int login_method_text = 2131362131;
			
			// aapt resource value: 0x7f0a0154
			public const int login_title_text = 2131362132;
			
			// aapt resource value: 0x7f0a0155
			public const int lottie_layer_name = 2131362133;
			
			// aapt resource value: 0x7f0a0156
			public const int main_container = 2131362134;
			
			// aapt resource value: 0x7f0a0157
			public const int main_content = 2131362135;
			
			// aapt resource value: 0x7f0a0158
			public const int main_menu_bug_report = 2131362136;
			
			// aapt resource value: 0x7f0a0159
			public const int main_menu_debug = 2131362137;
			
			// aapt resource value: 0x7f0a015a
			public const int main_menu_help = 2131362138;
			
			// aapt resource value: 0x7f0a015b
			public const int main_menu_language = 2131362139;
			
			// aapt resource value: 0x7f0a015c
			public const int main_menu_minisession_reminder = 2131362140;
			
			// aapt resource value: 0x7f0a015d
			public const int main_menu_morning_reminder = 2131362141;
			
			// aapt resource value: 0x7f0a015e
			public const int main_menu_policy = 2131362142;
			
			// aapt resource value: 0x7f0a015f
			public const int main_menu_rhutine_bedtime = 2131362143;
			
			// aapt resource value: 0x7f0a0160
			public const int main_menu_tos = 2131362144;
			
			// aapt resource value: 0x7f0a0161
			public const int main_toolbar = 2131362145;
			
			// aapt resource value: 0x7f0a0162
			public const int masked = 2131362146;
			
			// aapt resource value: 0x7f0a0163
			public const int media_actions = 2131362147;
			
			// aapt resource value: 0x7f0a0164
			public const int menu_debug_title = 2131362148;
			
			// aapt resource value: 0x7f0a0165
			public const int menu_faq_title = 2131362149;
			
			// aapt resource value: 0x7f0a0166
			public const int menu_policy_title = 2131362150;
			
			// aapt resource value: 0x7f0a0167
			public const int menu_tos_title = 2131362151;
			
			// aapt resource value: 0x7f0a0168
			public const int message = 2131362152;
			
			// aapt resource value: 0x7f0a0169
			public const int messenger_send_button = 2131362153;
			
			// aapt resource value: 0x7f0a000a
			public const int META = 2131361802;
			
			// aapt resource value: 0x7f0a016a
			public const int middle = 2131362154;
			
			// aapt resource value: 0x7f0a016b
			public const int mini = 2131362155;
			
			// aapt resource value: 0x7f0a016c
			public const int minisessionSetting = 2131362156;
			
			// aapt resource value: 0x7f0a016d
			public const int mtrl_child_content_container = 2131362157;
			
			// aapt resource value: 0x7f0a016e
			public const int mtrl_internal_children_alpha_tag = 2131362158;
			
			// aapt resource value: 0x7f0a016f
			public const int multiply = 2131362159;
			
			// aapt resource value: 0x7f0a0170
			public const int navigation = 2131362160;
			
			// aapt resource value: 0x7f0a0171
			public const int navigation_header_container = 2131362161;
			
			// aapt resource value: 0x7f0a0172
			public const int never = 2131362162;
			
			// aapt resource value: 0x7f0a0173
			public const int never_display = 2131362163;
			
			// aapt resource value: 0x7f0a0174
			public const int newUserButton = 2131362164;
			
			// aapt resource value: 0x7f0a0176
			public const int none = 2131362166;
			
			// aapt resource value: 0x7f0a0177
			public const int normal = 2131362167;
			
			// aapt resource value: 0x7f0a0178
			public const int notification_background = 2131362168;
			
			// aapt resource value: 0x7f0a0179
			public const int notification_main_column = 2131362169;
			
			// aapt resource value: 0x7f0a017a
			public const int notification_main_column_container = 2131362170;
			
			// aapt resource value: 0x7f0a0175
			public const int no_button = 2131362165;
			
			// aapt resource value: 0x7f0a017b
			public const int off = 2131362171;
			
			// aapt resource value: 0x7f0a017c
			public const int on = 2131362172;
			
			// aapt resource value: 0x7f0a017d
			public const int onboardingContainer = 2131362173;
			
			// aapt resource value: 0x7f0a017e
			public const int one = 2131362174;
			
			// aapt resource value: 0x7f0a017f
			public const int open_graph = 2131362175;
			
			// aapt resource value: 0x7f0a0180
			public const int outline = 2131362176;
			
			// aapt resource value: 0x7f0a0181
			public const int overviewCellSelected = 2131362177;
			
			// aapt resource value: 0x7f0a0182
			public const int packed = 2131362178;
			
			// aapt resource value: 0x7f0a0183
			public const int page = 2131362179;
			
			// aapt resource value: 0x7f0a0184
			public const int parallax = 2131362180;
			
			// aapt resource value: 0x7f0a0185
			public const int parent = 2131362181;
			
			// aapt resource value: 0x7f0a0186
			public const int parentPanel = 2131362182;
			
			// aapt resource value: 0x7f0a0187
			public const int parent_matrix = 2131362183;
			
			// aapt resource value: 0x7f0a0188
			public const int passwordCard = 2131362184;
			
			// aapt resource value: 0x7f0a0189
			public const int passwordRecoveryDescription = 2131362185;
			
			// aapt resource value: 0x7f0a018a
			public const int percent = 2131362186;
			
			// aapt resource value: 0x7f0a018b
			public const int pin = 2131362187;
			
			// aapt resource value: 0x7f0a018c
			public const int playButton = 2131362188;
			
			// aapt resource value: 0x7f0a018d
			public const int popupContent = 2131362189;
			
			// aapt resource value: 0x7f0a018e
			public const int popupMessageButton = 2131362190;
			
			// aapt resource value: 0x7f0a018f
			public const int popupMessageContent = 2131362191;
			
			// aapt resource value: 0x7f0a0190
			public const int popupMessageTitle = 2131362192;
			
			// aapt resource value: 0x7f0a0191
			public const int poweredBy = 2131362193;
			
			// aapt resource value: 0x7f0a0192
			public const int profileLogoutButton = 2131362194;
			
			// aapt resource value: 0x7f0a0193
			public const int profileSaveButton = 2131362195;
			
			// aapt resource value: 0x7f0a0194
			public const int progress = 2131362196;
			
			// aapt resource value: 0x7f0a0195
			public const int progressText = 2131362197;
			
			// aapt resource value: 0x7f0a0196
			public const int progress_bar = 2131362198;
			
			// aapt resource value: 0x7f0a0197
			public const int progress_circular = 2131362199;
			
			// aapt resource value: 0x7f0a0198
			public const int progress_horizontal = 2131362200;
			
			// aapt resource value: 0x7f0a0199
			public const int pushTokenLabel = 2131362201;
			
			// aapt resource value: 0x7f0a019a
			public const int quote = 2131362202;
			
			// aapt resource value: 0x7f0a019b
			public const int radio = 2131362203;
			
			// aapt resource value: 0x7f0a000b
			public const int RecoverPasswordSubmitButton = 2131361803;
			
			// aapt resource value: 0x7f0a019c
			public const int recycler_view = 2131362204;
			
			// aapt resource value: 0x7f0a019d
			public const int restart = 2131362205;
			
			// aapt resource value: 0x7f0a019e
			public const int result_tabs = 2131362206;
			
			// aapt resource value: 0x7f0a019f
			public const int returningUserButton = 2131362207;
			
			// aapt resource value: 0x7f0a01a0
			public const int reverse = 2131362208;
			
			// aapt resource value: 0x7f0a01a1
			public const int rhutineClickCaptor = 2131362209;
			
			// aapt resource value: 0x7f0a01a2
			public const int rhutineDescription = 2131362210;
			
			// aapt resource value: 0x7f0a01a3
			public const int rhutineMorningReminderCell = 2131362211;
			
			// aapt resource value: 0x7f0a01a4
			public const int rhutineNightSetting = 2131362212;
			
			// aapt resource value: 0x7f0a01a5
			public const int rhutinePopupContent = 2131362213;
			
			// aapt resource value: 0x7f0a01a6
			public const int rhutinePopupSpecificContent = 2131362214;
			
			// aapt resource value: 0x7f0a01a7
			public const int rhutineTitle = 2131362215;
			
			// aapt resource value: 0x7f0a01a8
			public const int right = 2131362216;
			
			// aapt resource value: 0x7f0a01a9
			public const int right_icon = 2131362217;
			
			// aapt resource value: 0x7f0a01aa
			public const int right_side = 2131362218;
			
			// aapt resource value: 0x7f0a01ab
			public const int save_non_transition_alpha = 2131362219;
			
			// aapt resource value: 0x7f0a01ac
			public const int save_overlay_view = 2131362220;
			
			// aapt resource value: 0x7f0a01ad
			public const int screen = 2131362221;
			
			// aapt resource value: 0x7f0a01ae
			public const int scroll = 2131362222;
			
			// aapt resource value: 0x7f0a01b2
			public const int scrollable = 2131362226;
			
			// aapt resource value: 0x7f0a01af
			public const int scrollIndicatorDown = 2131362223;
			
			// aapt resource value: 0x7f0a01b0
			public const int scrollIndicatorUp = 2131362224;
			
			// aapt resource value: 0x7f0a01b1
			public const int scrollView = 2131362225;
			
			// aapt resource value: 0x7f0a01b3
			public const int search_badge = 2131362227;
			
			// aapt resource value: 0x7f0a01b4
			public const int search_bar = 2131362228;
			
			// aapt resource value: 0x7f0a01b5
			public const int search_button = 2131362229;
			
			// aapt resource value: 0x7f0a01b6
			public const int search_close_btn = 2131362230;
			
			// aapt resource value: 0x7f0a01b7
			public const int search_edit_frame = 2131362231;
			
			// aapt resource value: 0x7f0a01b8
			public const int search_go_btn = 2131362232;
			
			// aapt resource value: 0x7f0a01b9
			public const int search_mag_icon = 2131362233;
			
			// aapt resource value: 0x7f0a01ba
			public const int search_plate = 2131362234;
			
			// aapt resource value: 0x7f0a01bb
			public const int search_src_text = 2131362235;
			
			// aapt resource value: 0x7f0a01bc
			public const int search_voice_btn = 2131362236;
			
			// aapt resource value: 0x7f0a01bd
			public const int secondTag = 2131362237;
			
			// aapt resource value: 0x7f0a01be
			public const int seekBarContainer = 2131362238;
			
			// aapt resource value: 0x7f0a01c0
			public const int selected = 2131362240;
			
			// aapt resource value: 0x7f0a01bf
			public const int select_dialog_listview = 2131362239;
			
			// aapt resource value: 0x7f0a01c1
			public const int sessionBottomComponent = 2131362241;
			
			// aapt resource value: 0x7f0a01c2
			public const int sessionCardTitle = 2131362242;
			
			// aapt resource value: 0x7f0a01c3
			public const int sessionProgressView = 2131362243;
			
			// aapt resource value: 0x7f0a01c6
			public const int sessionsButton = 2131362246;
			
			// aapt resource value: 0x7f0a01c7
			public const int sessionsOveview = 2131362247;
			
			// aapt resource value: 0x7f0a01c4
			public const int session_duration_container = 2131362244;
			
			// aapt resource value: 0x7f0a01c5
			public const int session_duration_scrollview = 2131362245;
			
			// aapt resource value: 0x7f0a000c
			public const int SHIFT = 2131361804;
			
			// aapt resource value: 0x7f0a01c8
			public const int shortcut = 2131362248;
			
			// aapt resource value: 0x7f0a01c9
			public const int showCustom = 2131362249;
			
			// aapt resource value: 0x7f0a01ca
			public const int showHome = 2131362250;
			
			// aapt resource value: 0x7f0a01cb
			public const int showTitle = 2131362251;
			
			// aapt resource value: 0x7f0a01cc
			public const int small = 2131362252;
			
			// aapt resource value: 0x7f0a01cd
			public const int smallLabel = 2131362253;
			
			// aapt resource value: 0x7f0a01ce
			public const int snackbar_action = 2131362254;
			
			// aapt resource value: 0x7f0a01cf
			public const int snackbar_text = 2131362255;
			
			// aapt resource value: 0x7f0a01d0
			public const int snap = 2131362256;
			
			// aapt resource value: 0x7f0a01d1
			public const int snapMargins = 2131362257;
			
			// aapt resource value: 0x7f0a01d2
			public const int software = 2131362258;
			
			// aapt resource value: 0x7f0a01d3
			public const int spacer = 2131362259;
			
			// aapt resource value: 0x7f0a01d4
			public const int spherical_gl_surface_view = 2131362260;
			
			// aapt resource value: 0x7f0a01d5
			public const int split_action_bar = 2131362261;
			
			// aapt resource value: 0x7f0a01d6
			public const int spread = 2131362262;
			
			// aapt resource value: 0x7f0a01d7
			public const int spread_inside = 2131362263;
			
			// aapt resource value: 0x7f0a01d8
			public const int src_atop = 2131362264;
			
			// aapt resource value: 0x7f0a01d9
			public const int src_in = 2131362265;
			
			// aapt resource value: 0x7f0a01da
			public const int src_over = 2131362266;
			
			// aapt resource value: 0x7f0a01db
			public const int standard = 2131362267;
			
			// aapt resource value: 0x7f0a01dc
			public const int start = 2131362268;
			
			// aapt resource value: 0x7f0a01dd
			public const int status_bar_latest_event_content = 2131362269;
			
			// aapt resource value: 0x7f0a01de
			public const int stretch = 2131362270;
			
			// aapt resource value: 0x7f0a01e1
			public const int submenuarrow = 2131362273;
			
			// aapt resource value: 0x7f0a01e2
			public const int submit_area = 2131362274;
			
			// aapt resource value: 0x7f0a01df
			public const int subTitle = 2131362271;
			
			// aapt resource value: 0x7f0a01e3
			public const int subtitle = 2131362275;
			
			// aapt resource value: 0x7f0a01e0
			public const int subTitleLayout = 2131362272;
			
			// aapt resource value: 0x7f0a01e4
			public const int supportInformationBottomLine = 2131362276;
			
			// aapt resource value: 0x7f0a01e5
			public const int supportInformationBottomLine2 = 2131362277;
			
			// aapt resource value: 0x7f0a01e6
			public const int supportInformationLine = 2131362278;
			
			// aapt resource value: 0x7f0a01e7
			public const int supportInformationTitle = 2131362279;
			
			// aapt resource value: 0x7f0a01e8
			public const int surface_view = 2131362280;
			
			// aapt resource value: 0x7f0a01e9
			public const int survey_feedback_button1 = 2131362281;
			
			// aapt resource value: 0x7f0a01ea
			public const int survey_feedback_button2 = 2131362282;
			
			// aapt resource value: 0x7f0a01eb
			public const int survey_feedback_button3 = 2131362283;
			
			// aapt resource value: 0x7f0a01ec
			public const int survey_feedback_button4 = 2131362284;
			
			// aapt resource value: 0x7f0a01ed
			public const int survey_feedback_button5 = 2131362285;
			
			// aapt resource value: 0x7f0a01ee
			public const int survey_feedback_button6 = 2131362286;
			
			// aapt resource value: 0x7f0a01ef
			public const int survey_feedback_button7 = 2131362287;
			
			// aapt resource value: 0x7f0a01f0
			public const int survey_title = 2131362288;
			
			// aapt resource value: 0x7f0a000d
			public const int SYM = 2131361805;
			
			// aapt resource value: 0x7f0a01f1
			public const int tabMode = 2131362289;
			
			// aapt resource value: 0x7f0a01f2
			public const int tagHolder = 2131362290;
			
			// aapt resource value: 0x7f0a01f3
			public const int tag_accessibility_actions = 2131362291;
			
			// aapt resource value: 0x7f0a01f4
			public const int tag_accessibility_clickable_spans = 2131362292;
			
			// aapt resource value: 0x7f0a01f5
			public const int tag_accessibility_heading = 2131362293;
			
			// aapt resource value: 0x7f0a01f6
			public const int tag_accessibility_pane_title = 2131362294;
			
			// aapt resource value: 0x7f0a01f7
			public const int tag_screen_reader_focusable = 2131362295;
			
			// aapt resource value: 0x7f0a01f8
			public const int tag_transition_group = 2131362296;
			
			// aapt resource value: 0x7f0a01f9
			public const int tag_unhandled_key_event_manager = 2131362297;
			
			// aapt resource value: 0x7f0a01fa
			public const int tag_unhandled_key_listeners = 2131362298;
			
			// aapt resource value: 0x7f0a01fb
			public const int text = 2131362299;
			
			// aapt resource value: 0x7f0a01fc
			public const int text2 = 2131362300;
			
			// aapt resource value: 0x7f0a01fd
			public const int textEmailAddress = 2131362301;
			
			// aapt resource value: 0x7f0a0206
			public const int textinput_counter = 2131362310;
			
			// aapt resource value: 0x7f0a0207
			public const int textinput_error = 2131362311;
			
			// aapt resource value: 0x7f0a0208
			public const int textinput_helper_text = 2131362312;
			
			// aapt resource value: 0x7f0a01fe
			public const int textPassword = 2131362302;
			
			// aapt resource value: 0x7f0a01ff
			public const int textSpacerNoButtons = 2131362303;
			
			// aapt resource value: 0x7f0a0200
			public const int textSpacerNoTitle = 2131362304;
			
			// aapt resource value: 0x7f0a0201
			public const int textStart = 2131362305;
			
			// aapt resource value: 0x7f0a0202
			public const int textTraingConfingVariant = 2131362306;
			
			// aapt resource value: 0x7f0a0209
			public const int texture_view = 2131362313;
			
			// aapt resource value: 0x7f0a0203
			public const int textUserName = 2131362307;
			
			// aapt resource value: 0x7f0a0204
			public const int text_input_password_toggle = 2131362308;
			
			// aapt resource value: 0x7f0a0205
			public const int text_layout = 2131362309;
			
			// aapt resource value: 0x7f0a020a
			public const int thumbnail = 2131362314;
			
			// aapt resource value: 0x7f0a020b
			public const int time = 2131362315;
			
			// aapt resource value: 0x7f0a020c
			public const int title = 2131362316;
			
			// aapt resource value: 0x7f0a020d
			public const int titleDividerNoCustom = 2131362317;
			
			// aapt resource value: 0x7f0a020e
			public const int titleLayout = 2131362318;
			
			// aapt resource value: 0x7f0a020f
			public const int title_template = 2131362319;
			
			// aapt resource value: 0x7f0a0212
			public const int toolbarlayout = 2131362322;
			
			// aapt resource value: 0x7f0a0210
			public const int toolbar_centertextview = 2131362320;
			
			// aapt resource value: 0x7f0a0211
			public const int toolbar_subtitle = 2131362321;
			
			// aapt resource value: 0x7f0a0213
			public const int top = 2131362323;
			
			// aapt resource value: 0x7f0a0214
			public const int topPanel = 2131362324;
			
			// aapt resource value: 0x7f0a0215
			public const int totalSessions = 2131362325;
			
			// aapt resource value: 0x7f0a0216
			public const int touch_outside = 2131362326;
			
			// aapt resource value: 0x7f0a0217
			public const int trainingdetail_topImage = 2131362327;
			
			// aapt resource value: 0x7f0a0218
			public const int trainings_recycler_view = 2131362328;
			
			// aapt resource value: 0x7f0a0219
			public const int transition_current_scene = 2131362329;
			
			// aapt resource value: 0x7f0a021a
			public const int transition_layout_save = 2131362330;
			
			// aapt resource value: 0x7f0a021b
			public const int transition_position = 2131362331;
			
			// aapt resource value: 0x7f0a021c
			public const int transition_scene_layoutid_cache = 2131362332;
			
			// aapt resource value: 0x7f0a021d
			public const int transition_transform = 2131362333;
			
			// aapt resource value: 0x7f0a021e
			public const int @unchecked = 2131362334;
			
			// aapt resource value: 0x7f0a021f
			public const int uniform = 2131362335;
			
			// aapt resource value: 0x7f0a0220
			public const int unknown = 2131362336;
			
			// aapt resource value: 0x7f0a0221
			public const int unlabeled = 2131362337;
			
			// aapt resource value: 0x7f0a0222
			public const int up = 2131362338;
			
			// aapt resource value: 0x7f0a0223
			public const int useLogo = 2131362339;
			
			// aapt resource value: 0x7f0a0224
			public const int userInputDialog = 2131362340;
			
			// aapt resource value: 0x7f0a0225
			public const int version_text = 2131362341;
			
			// aapt resource value: 0x7f0a0226
			public const int vertical = 2131362342;
			
			// aapt resource value: 0x7f0a0227
			public const int videoCover = 2131362343;
			
			// aapt resource value: 0x7f0a0228
			public const int video_decoder_gl_surface_view = 2131362344;
			
			// aapt resource value: 0x7f0a022a
			public const int viewpager = 2131362346;
			
			// aapt resource value: 0x7f0a0229
			public const int view_offset_helper = 2131362345;
			
			// aapt resource value: 0x7f0a022b
			public const int visible = 2131362347;
			
			// aapt resource value: 0x7f0a022c
			public const int visible_removing_fragment_view_tag = 2131362348;
			
			// aapt resource value: 0x7f0a022d
			public const int webview = 2131362349;
			
			// aapt resource value: 0x7f0a022e
			public const int when_playing = 2131362350;
			
			// aapt resource value: 0x7f0a022f
			public const int wide = 2131362351;
			
			// aapt resource value: 0x7f0a0230
			public const int withText = 2131362352;
			
			// aapt resource value: 0x7f0a0231
			public const int wrap = 2131362353;
			
			// aapt resource value: 0x7f0a0232
			public const int wrap_content = 2131362354;
			
			// aapt resource value: 0x7f0a0233
			public const int yes_button = 2131362355;
			
			// aapt resource value: 0x7f0a0234
			public const int zoom = 2131362356;
			
			/// <summary>
			/// Because these members are const, the compiler copies their values into every caller
			/// at build time. Reading Id.title therefore does not run this static constructor. It
			/// runs only when something touches a non-const static member of Id or uses the type in
			/// a way that forces initialization. Values already baked into compiled callers do not
			/// change at runtime. Anything that must see refreshed identifiers has to be rebuilt
			/// against the current table, not just reloaded.
			/// </summary>
			static Id()
			{
				// This asks the Xamarin.Android runtime to refresh resource identifier fields to
				// the values assigned for the running application. Referenced libraries can carry
				// their own copies of identifiers such as the Facebook, ExoPlayer and AndroidX ids
				// listed here. Those copies may have been numbered differently when each library
				// was built, so a layout lookup through a stale library value could find no view
				// or the wrong view. The call is made once per type, when the runtime first
				// initializes Id.
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			/// <summary>
			/// A private constructor stops anyone from creating an instance. The class only groups
			/// constants and never holds state.
			/// </summary>
			private Id()
			{
			}
		}
		
		/// <summary>
		/// Identifiers of integer resources, such as animation durations, alpha and opacity values,
		/// and line and count limits. Each constant is the identifier, not the integer itself. The
		/// actual number must be read from the app's resources with the identifier, which lets it
		/// vary by configuration. The type byte is 0x0b here, for example
		/// abc_config_activityDefaultDur = 0x7f0b0000 = 2131427328. The entries here are numbered
		/// in list order from entry 0 to entry 0x11, which is 17. A new entry that is not placed at
		/// the end would shift every later value.
		/// </summary>
		public class Integer
		{
			
			// aapt resource value: 0x7f0b0000
			public const int abc_config_activityDefaultDur = 2131427328;
			
			// aapt resource value: 0x7f0b0001
			public const int abc_config_activityShortDur = 2131427329;
			
			// aapt resource value: 0x7f0b0002
			public const int app_bar_elevation_anim_duration = 2131427330;
			
			// aapt resource value: 0x7f0b0003
			public const int bottom_sheet_slide_duration = 2131427331;
			
			// aapt resource value: 0x7f0b0004
			public const int cancel_button_image_alpha = 2131427332;
			
			// aapt resource value: 0x7f0b0005
			public const int config_tooltipAnimTime = 2131427333;
			
			// aapt resource value: 0x7f0b0006
			public const int design_snackbar_text_max_lines = 2131427334;
			
			// aapt resource value: 0x7f0b0007
			public const int design_tab_indicator_anim_duration_ms = 2131427335;
			
			// aapt resource value: 0x7f0b0008
			public const int exo_media_button_opacity_percentage_disabled = 2131427336;
			
			// aapt resource value: 0x7f0b0009
			public const int exo_media_button_opacity_percentage_enabled = 2131427337;
			
			// aapt resource value: 0x7f0b000a
			public const int google_play_services_version = 2131427338;
			
			// aapt resource value: 0x7f0b000b
			public const int hide_password_duration = 2131427339;
			
			// aapt resource value: 0x7f0b000c
			public const int mtrl_btn_anim_delay_ms = 2131427340;
			
			// aapt resource value: 0x7f0b000d
			public const int mtrl_btn_anim_duration_ms = 2131427341;
			
			// aapt resource value: 0x7f0b000e
			public const int mtrl_chip_anim_duration = 2131427342;
			
			// aapt resource value: 0x7f0b000f
			public const int mtrl_tab_indicator_anim_duration_ms = 2131427343;
			
			// aapt resource value: 0x7f0b0010
			public const int show_password_duration = 2131427344;
			
			// aapt resource value: 0x7f0b0011
			public const int status_bar_notification_info_maxnum = 2131427345;
			
			/// <summary>
			/// This has the same initialization rule as Id. The const members are inlined into
			/// callers, so reading them alone does not trigger this constructor. Values already
			/// compiled into other assemblies stay as they were built.
			/// </summary>
			static Integer()
			{
				// This refreshes resource identifier fields to the running application's
				// numbering, matching the call in Id. Without it, a library's own copy of an
				// integer resource id, for example a Material Components duration, could point at
				// a different entry. The call runs at most once, when the runtime first
				// initializes Integer.
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			/// <summary>
			/// A private constructor prevents instances. Integer exists only to hold constants.
			/// </summary>
			private Integer()
			{
			}
		}
		
		/// <summary>
		/// Identifiers of interpolator resources, which are the timing curves used by animations
		/// such as checkbox and radio button state changes and Material transitions. The type byte
		/// is 0x0c, for example fast_out_slow_in = 0x7f0c0006 = 2131492870. The entries run from
		/// 0x7f0c0000 to 0x7f0c000a, which is 11 consecutive entries in list order. Each constant
		/// names a curve to be loaded from resources, not the curve itself. Passing one where
		/// another resource type is expected fails at lookup, because the type byte differs.
		/// </summary>
		public class Interpolator
		{
			
			// aapt resource value: 0x7f0c0000
			public const int btn_checkbox_checked_mtrl_animation_interpolator_0 = 2131492864;
			
			// aapt resource value: 0x7f0c0001
			public const int btn_checkbox_checked_mtrl_animation_interpolator_1 = 2131492865;
			
			// aapt resource value: 0x7f0c0002
			public const int btn_checkbox_unchecked_mtrl_animation_interpolator_0 = 2131492866;
			
			// aapt resource value: 0x7f0c0003
			public const int btn_checkbox_unchecked_mtrl_animation_interpolator_1 = 2131492867;
			
			// aapt resource value: 0x7f0c0004
			public const int btn_radio_to_off_mtrl_animation_interpolator_0 = 2131492868;
			
			// aapt resource value: 0x7f0c0005
			public const int btn_radio_to_on_mtrl_animation_interpolator_0 = 2131492869;
			
			// aapt resource value: 0x7f0c0006
			public const int fast_out_slow_in = 2131492870;
			
			// aapt resource value: 0x7f0c0007
			public const int mtrl_fast_out_linear_in = 2131492871;
			
			// aapt resource value: 0x7f0c0008
			public const int mtrl_fast_out_slow_in = 2131492872;
			
			// aapt resource value: 0x7f0c0009
			public const int mtrl_linear = 2131492873;
			
			// aapt resource value: 0x7f0c000a
			public const int mtrl_linear_out_slow_in = 2131492874;
			
			/// <summary>
			/// As with Id and Integer, the const members here are inlined at compile time. Reading
			/// them does not run this constructor, and the refresh below cannot change values
			/// already baked into callers.
			/// </summary>
			static Interpolator()
			{
				// This refreshes resource identifier fields to the running application's
				// numbering, so library copies of interpolator ids resolve to the same curves as
				// this table. The call runs once, when Interpolator is first initialized.
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			/// <summary>
			/// A private constructor keeps Interpolator from being instantiated. It is only a
			/// holder for constants.
			/// </summary>
			private Interpolator()
			{
			}
		}
	}
}
#pragma warning restore 1591
