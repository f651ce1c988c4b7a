#pragma warning disable 1591

namespace Jallanor.Android {
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "1.0.0.0")]
	public partial class Resource {
		public partial class Layout {
			
			// aapt resource value: 0x7f0b0000
			public const int abc_action_bar_title_item = 2131427328;
			
			// aapt resource value: 0x7f0b0001
			public const int abc_action_bar_up_container = 2131427329;
			
			// aapt resource value: 0x7f0b0002
			public const int abc_action_menu_item_layout = 2131427330;
			
			// aapt resource value: 0x7f0b0003
			public const int abc_action_menu_layout = 2131427331;
			
			// aapt resource value: 0x7f0b0004
			public const int abc_action_mode_bar = 2131427332;
			
			// aapt resource value: 0x7f0b0005
			public const int abc_action_mode_close_item_material = 2131427333;
			
			// aapt resource value: 0x7f0b0006
			public const int abc_activity_chooser_view = 2131427334;
			
			// aapt resource value: 0x7f0b0007
			public const int abc_activity_chooser_view_list_item = 2131427335;
			
			// aapt resource value: 0x7f0b0008
			public const int abc_alert_dialog_button_bar_material = 2131427336;
			
			// aapt resource value: 0x7f0b0009
			public const int abc_alert_dialog_material = 2131427337;
			
			// aapt resource value: 0x7f0b000a
			public const int abc_alert_dialog_title_material = 2131427338;
			
			// aapt resource value: 0x7f0b000b
			public const int abc_dialog_title_material = 2131427339;
			
			// aapt resource value: 0x7f0b000c
			public const int abc_expanded_menu_layout = 2131427340;
			
			// aapt resource value: 0x7f0b000d
			public const int abc_list_menu_item_checkbox = 2131427341;
			
			// aapt resource value: 0x7f0b000e
			public const int abc_list_menu_item_icon = 2131427342;
			
			// aapt resource value: 0x7f0b000f
			public const int abc_list_menu_item_layout = 2131427343;
			
			// aapt resource value: 0x7f0b0010
			public const int abc_list_menu_item_radio = 2131427344;
			
			// aapt resource value: 0x7f0b0011
			public const int abc_popup_menu_header_item_layout = 2131427345;
			
			// aapt resource value: 0x7f0b0012
			public const int abc_popup_menu_item_layout = 2131427346;
			
			// aapt resource value: 0x7f0b0013
			public const int abc_screen_content_include = 2131427347;
			
			// aapt resource value: 0x7f0b0014
			public const int abc_screen_simple = 2131427348;
			
			// aapt resource value: 0x7f0b0015
			public const int abc_screen_simple_overlay_action_mode = 2131427349;
			
			// aapt resource value: 0x7f0b0016
			public const int abc_screen_toolbar = 2131427350;
			
			// aapt resource value: 0x7f0b0017
			public const int abc_search_dropdown_item_icons_2line = 2131427351;
			
			// aapt resource value: 0x7f0b0018
			public const int abc_search_view = 2131427352;
			
			// aapt resource value: 0x7f0b0019
			public const int abc_select_dialog_material = 2131427353;
			
			// aapt resource value: 0x7f0b001a
			public const int ActionBarEditGame = 2131427354;
			
			// aapt resource value: 0x7f0b001b
			public const int Area = 2131427355;
			
			// aapt resource value: 0x7f0b001c
			public const int Blog = 2131427356;
			
			// aapt resource value: 0x7f0b001d
			public const int BlogItem = 2131427357;
			
			// aapt resource value: 0x7f0b001e
			public const int com_facebook_activity_layout = 2131427358;
			
			// aapt resource value: 0x7f0b001f
			public const int com_facebook_device_auth_dialog_fragment = 2131427359;
			
			// aapt resource value: 0x7f0b0020
			public const int com_facebook_login_fragment = 2131427360;
			
			// aapt resource value: 0x7f0b0021
			public const int com_facebook_smart_device_dialog_fragment = 2131427361;
			
			// aapt resource value: 0x7f0b0022
			public const int com_facebook_tooltip_bubble = 2131427362;
			
			// aapt resource value: 0x7f0b0023
			public const int com_mixpanel_android_activity_notification_full = 2131427363;
			
			// aapt resource value: 0x7f0b0024
			public const int com_mixpanel_android_activity_notification_mini = 2131427364;
			
			// aapt resource value: 0x7f0b0025
			public const int com_mixpanel_android_activity_survey = 2131427365;
			
			// aapt resource value: 0x7f0b0026
			public const int com_mixpanel_android_first_choice_answer = 2131427366;
			
			// aapt resource value: 0x7f0b0027
			public const int com_mixpanel_android_last_choice_answer = 2131427367;
			
			// aapt resource value: 0x7f0b0028
			public const int com_mixpanel_android_middle_choice_answer = 2131427368;
			
			// aapt resource value: 0x7f0b0029
			public const int com_mixpanel_android_question_card = 2131427369;
			
			// aapt resource value: 0x7f0b002a
			public const int ConfidenceRationaleDialogFragment = 2131427370;
			
			// aapt resource value: 0x7f0b002b
			public const int ContestDetail = 2131427371;
			
			// aapt resource value: 0x7f0b002c
			public const int ContestGames = 2131427372;
			
			// aapt resource value: 0x7f0b002d
			public const int ContestGamesItem = 2131427373;
			
			// aapt resource value: 0x7f0b002e
			public const int ContestItem = 2131427374;
			
			// aapt resource value: 0x7f0b002f
			public const int ContestLeaderboard = 2131427375;
			
			// aapt resource value: 0x7f0b0030
			public const int ContestLeaderboardItem = 2131427376;
			
			// aapt resource value: 0x7f0b0031
			public const int ContestPrizeItem = 2131427377;
			
			// aapt resource value: 0x7f0b0032
			public const int ContestPrizesRules = 2131427378;
			
			// aapt resource value: 0x7f0b0033
			public const int Contests = 2131427379;
			
			// aapt resource value: 0x7f0b0034
			public const int Dashboard = 2131427380;
			
			// aapt resource value: 0x7f0b0035
			public const int DashboardActivity = 2131427381;
			
			// aapt resource value: 0x7f0b0036
			public const int DashboardActivityComment = 2131427382;
			
			// aapt resource value: 0x7f0b0037
			public const int DashboardActivityEarnAwayWin = 2131427383;
			
			// aapt resource value: 0x7f0b0038
			public const int DashboardActivityEarnHomeWin = 2131427384;
			
			// aapt resource value: 0x7f0b0039
			public const int DashboardActivityLike = 2131427385;
			
			// aapt resource value: 0x7f0b003a
			public const int DashboardActivityPickAwayWin = 2131427386;
			
			// aapt resource value: 0x7f0b003b
			public const int DashboardActivityPickHomeWin = 2131427387;
			
			// aapt resource value: 0x7f0b003c
			public const int DashboardFriends = 2131427388;
			
			// aapt resource value: 0x7f0b003d
			public const int DashboardProfile = 2131427389;
			
			// aapt resource value: 0x7f0b003e
			public const int DashboardProfilePredictionAwayWin = 2131427390;
			
			// aapt resource value: 0x7f0b003f
			public const int DashboardProfilePredictionHomeWin = 2131427391;
			
			// aapt resource value: 0x7f0b0040
			public const int Drawer_MenuItem = 2131427392;
			
			// aapt resource value: 0x7f0b0041
			public const int ExpandableLayout = 2131427393;
			
			// aapt resource value: 0x7f0b0042
			public const int ExternalSiteActivity = 2131427394;
			
			// aapt resource value: 0x7f0b0043
			public const int ForgetPassword = 2131427395;
			
			// aapt resource value: 0x7f0b0044
			public const int GameView = 2131427396;
			
			// aapt resource value: 0x7f0b0045
			public const int GameViewNew = 2131427397;
			
			// aapt resource value: 0x7f0b0046
			public const int GenericListHeader = 2131427398;
			
			// aapt resource value: 0x7f0b0047
			public const int Help = 2131427399;
			
			// aapt resource value: 0x7f0b0048
			public const int HelpWeb = 2131427400;
			
			// aapt resource value: 0x7f0b0049
			public const int HomeEntertainment = 2131427401;
			
			// aapt resource value: 0x7f0b004a
			public const int HomePolitics = 2131427402;
			
			// aapt resource value: 0x7f0b004b
			public const int HomeSports = 2131427403;
			
			// aapt resource value: 0x7f0b004c
			public const int HomeSportsGames = 2131427404;
			
			// aapt resource value: 0x7f0b004d
			public const int HomeSportsGamesGame = 2131427405;
			
			// aapt resource value: 0x7f0b004e
			public const int HomeSportsItem = 2131427406;
			
			// aapt resource value: 0x7f0b004f
			public const int Leaderboard = 2131427407;
			
			// aapt resource value: 0x7f0b0050
			public const int LeaderboardEntry = 2131427408;
			
			// aapt resource value: 0x7f0b0051
			public const int LeaderboardInfoTextContent = 2131427409;
			
			// aapt resource value: 0x7f0b0052
			public const int LeaderboardInfoTextHeader = 2131427410;
			
			// aapt resource value: 0x7f0b0053
			public const int LiveGames = 2131427411;
			
			// aapt resource value: 0x7f0b0054
			public const int LiveGamesItem = 2131427412;
			
			// aapt resource value: 0x7f0b0055
			public const int LiveGamesItemHeader = 2131427413;
			
			// aapt resource value: 0x7f0b0056
			public const int Main = 2131427414;
			
			// aapt resource value: 0x7f0b0057
			public const int messenger_button_send_blue_large = 2131427415;
			
			// aapt resource value: 0x7f0b0058
			public const int messenger_button_send_blue_round = 2131427416;
			
			// aapt resource value: 0x7f0b0059
			public const int messenger_button_send_blue_small = 2131427417;
			
			// aapt resource value: 0x7f0b005a
			public const int messenger_button_send_white_large = 2131427418;
			
			// aapt resource value: 0x7f0b005b
			public const int messenger_button_send_white_round = 2131427419;
			
			// aapt resource value: 0x7f0b005c
			public const int messenger_button_send_white_small = 2131427420;
			
			// aapt resource value: 0x7f0b005d
			public const int notification_action = 2131427421;
			
			// aapt resource value: 0x7f0b005e
			public const int notification_action_tombstone = 2131427422;
			
			// aapt resource value: 0x7f0b005f
			public const int notification_media_action = 2131427423;
			
			// aapt resource value: 0x7f0b0060
			public const int notification_media_cancel_action = 2131427424;
			
			// aapt resource value: 0x7f0b0061
			public const int notification_template_big_media = 2131427425;
			
			// aapt resource value: 0x7f0b0062
			public const int notification_template_big_media_custom = 2131427426;
			
			// aapt resource value: 0x7f0b0063
			public const int notification_template_big_media_narrow = 2131427427;
			
			// aapt resource value: 0x7f0b0064
			public const int notification_template_big_media_narrow_custom = 2131427428;
			
			// aapt resource value: 0x7f0b0065
			public const int notification_template_custom_big = 2131427429;
			
			// aapt resource value: 0x7f0b0066
			public const int notification_template_icon_group = 2131427430;
			
			// aapt resource value: 0x7f0b0067
			public const int notification_template_lines_media = 2131427431;
			
			// aapt resource value: 0x7f0b0068
			public const int notification_template_media = 2131427432;
			
			// aapt resource value: 0x7f0b0069
			public const int notification_template_media_custom = 2131427433;
			
			// aapt resource value: 0x7f0b006a
			public const int notification_template_part_chronometer = 2131427434;
			
			// aapt resource value: 0x7f0b006b
			public const int notification_template_part_time = 2131427435;
			
			// aapt resource value: 0x7f0b006c
			public const int Predictions = 2131427436;
			
			// aapt resource value: 0x7f0b006d
			public const int Registration = 2131427437;
			
			// aapt resource value: 0x7f0b006e
			public const int Scoring = 2131427438;
			
			// aapt resource value: 0x7f0b006f
			public const int ScoringBasketball = 2131427439;
			
			// aapt resource value: 0x7f0b0070
			public const int ScoringFootball = 2131427440;
			
			// aapt resource value: 0x7f0b0071
			public const int ScoringWeb = 2131427441;
			
			// aapt resource value: 0x7f0b0072
			public const int select_dialog_item_material = 2131427442;
			
			// aapt resource value: 0x7f0b0073
			public const int select_dialog_multichoice_material = 2131427443;
			
			// aapt resource value: 0x7f0b0074
			public const int select_dialog_singlechoice_material = 2131427444;
			
			// aapt resource value: 0x7f0b0075
			public const int Splash = 2131427445;
			
			// aapt resource value: 0x7f0b0076
			public const int support_simple_spinner_dropdown_item = 2131427446;
			
			// aapt resource value: 0x7f0b0077
			public const int tooltip = 2131427447;
			
			// aapt resource value: 0x7f0b0078
			public const int UserProfile = 2131427448;
			
			// aapt resource value: 0x7f0b0079
			public const int UserProfileNewsItem = 2131427449;
			
			// aapt resource value: 0x7f0b007a
			public const int UserProfilePerformance = 2131427450;
			
			// aapt resource value: 0x7f0b007b
			public const int UserProfilePredictions = 2131427451;
			
			// aapt resource value: 0x7f0b007c
			public const int UserProfilePredictionsItem = 2131427452;
			
			// aapt resource value: 0x7f0b007d
			public const int UserProfileStatisticsItem = 2131427453;
			
			static Layout() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Layout() {
			}
		}
		
		public class Menu {
			
			// aapt resource value: 0x7f0c0000
			public const int LeaderboardMenu = 2131492864;
			
			static Menu() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Menu() {
			}
		}
		
		public class String {
			
			// aapt resource value: 0x7f0d0007
			public const int abc_action_bar_home_description = 2131558407;
			
			// aapt resource value: 0x7f0d0008
			public const int abc_action_bar_up_description = 2131558408;
			
			// aapt resource value: 0x7f0d0009
			public const int abc_action_menu_overflow_description = 2131558409;
			
			// aapt resource value: 0x7f0d000a
			public const int abc_action_mode_done = 2131558410;
			
			// aapt resource value: 0x7f0d000c
			public const int abc_activitychooserview_choose_application = 2131558412;
			
			// aapt resource value: 0x7f0d000b
			public const int abc_activity_chooser_view_see_all = 2131558411;
			
			// aapt resource value: 0x7f0d000d
			public const int abc_capital_off = 2131558413;
			
			// aapt resource value: 0x7f0d000e
			public const int abc_capital_on = 2131558414;
			
			// aapt resource value: 0x7f0d000f
			public const int abc_font_family_body_1_material = 2131558415;
			
			// aapt resource value: 0x7f0d0010
			public const int abc_font_family_body_2_material = 2131558416;
			
			// aapt resource value: 0x7f0d0011
			public const int abc_font_family_button_material = 2131558417;
			
			// aapt resource value: 0x7f0d0012
			public const int abc_font_family_caption_material = 2131558418;
			
			// aapt resource value: 0x7f0d0013
			public const int abc_font_family_display_1_material = 2131558419;
			
			// aapt resource value: 0x7f0d0014
			public const int abc_font_family_display_2_material = 2131558420;
			
			// aapt resource value: 0x7f0d0015
			public const int abc_font_family_display_3_material = 2131558421;
			
			// aapt resource value: 0x7f0d0016
			public const int abc_font_family_display_4_material = 2131558422;
			
			// aapt resource value: 0x7f0d0017
			public const int abc_font_family_headline_material = 2131558423;
			
			// aapt resource value: 0x7f0d0018
			public const int abc_font_family_menu_material = 2131558424;
			
			// aapt resource value: 0x7f0d0019
			public const int abc_font_family_subhead_material = 2131558425;
			
			// aapt resource value: 0x7f0d001a
			public const int abc_font_family_title_material = 2131558426;
			
			// aapt resource value: 0x7f0d001c
			public const int abc_searchview_description_clear = 2131558428;
			
			// aapt resource value: 0x7f0d001d
			public const int abc_searchview_description_query = 2131558429;
			
			// aapt resource value: 0x7f0d001e
			public const int abc_searchview_description_search = 2131558430;
			
			// aapt resource value: 0x7f0d001f
			public const int abc_searchview_description_submit = 2131558431;
			
			// aapt resource value: 0x7f0d0020
			public const int abc_searchview_description_voice = 2131558432;
			
			// aapt resource value: 0x7f0d001b
			public const int abc_search_hint = 2131558427;
			
			// aapt resource value: 0x7f0d0021
			public const int abc_shareactionprovider_share_with = 2131558433;
			
			// aapt resource value: 0x7f0d0022
			public const int abc_shareactionprovider_share_with_application = 2131558434;
			
			// aapt resource value: 0x7f0d0023
			public const int abc_toolbar_collapse_description = 2131558435;
			
			// aapt resource value: 0x7f0d0000
			public const int ActionBarAccept = 2131558400;
			
			// aapt resource value: 0x7f0d0001
			public const int ActionBarCancel = 2131558401;
			
			// aapt resource value: 0x7f0d0002
			public const int ApplicationName = 2131558402;
			
			// aapt resource value: 0x7f0d0042
			public const int common_google_play_services_unknown_issue = 2131558466;
			
			// aapt resource value: 0x7f0d0024
			public const int com_facebook_device_auth_instructions = 2131558436;
			
			// aapt resource value: 0x7f0d0025
			public const int com_facebook_image_download_unknown_error = 2131558437;
			
			// aapt resource value: 0x7f0d0026
			public const int com_facebook_internet_permission_error_message = 2131558438;
			
			// aapt resource value: 0x7f0d0027
			public const int com_facebook_internet_permission_error_title = 2131558439;
			
			// aapt resource value: 0x7f0d0028
			public const int com_facebook_like_button_liked = 2131558440;
			
			// aapt resource value: 0x7f0d0029
			public const int com_facebook_like_button_not_liked = 2131558441;
			
			// aapt resource value: 0x7f0d002a
			public const int com_facebook_loading = 2131558442;
			
			// aapt resource value: 0x7f0d002b
			public const int com_facebook_loginview_cancel_action = 2131558443;
			
			// aapt resource value: 0x7f0d002c
			public const int com_facebook_loginview_log_in_button = 2131558444;
			
			// aapt resource value: 0x7f0d002d
			public const int com_facebook_loginview_log_in_button_continue = 2131558445;
			
			// aapt resource value: 0x7f0d002e
			public const int com_facebook_loginview_log_in_button_long = 2131558446;
			
			// aapt resource value: 0x7f0d002f
			public const int com_facebook_loginview_log_out_action = 2131558447;
			
			// aapt resource value: 0x7f0d0030
			public const int com_facebook_loginview_log_out_button = 2131558448;
			
			// aapt resource value: 0x7f0d0031
			public const int com_facebook_loginview_logged_in_as = 2131558449;
			
			// aapt resource value: 0x7f0d0032
			public const int com_facebook_loginview_logged_in_using_facebook = 2131558450;
			
			// aapt resource value: 0x7f0d0033
			public const int com_facebook_send_button_text = 2131558451;
			
			// aapt resource value: 0x7f0d0034
			public const int com_facebook_share_button_text = 2131558452;
			
			// aapt resource value: 0x7f0d0035
			public const int com_facebook_smart_device_instructions = 2131558453;
			
			// aapt resource value: 0x7f0d0036
			public const int com_facebook_smart_device_instructions_or = 2131558454;
			
			// aapt resource value: 0x7f0d0037
			public const int com_facebook_smart_login_confirmation_cancel = 2131558455;
			
			// aapt resource value: 0x7f0d0038
			public const int com_facebook_smart_login_confirmation_continue_as = 2131558456;
			
			// aapt resource value: 0x7f0d0039
			public const int com_facebook_smart_login_confirmation_title = 2131558457;
			
			// aapt resource value: 0x7f0d003a
			public const int com_facebook_tooltip_default = 2131558458;
			
			// aapt resource value: 0x7f0d003b
			public const int com_mixpanel_android_close = 2131558459;
			
			// aapt resource value: 0x7f0d003c
			public const int com_mixpanel_android_done = 2131558460;
			
			// aapt resource value: 0x7f0d003d
			public const int com_mixpanel_android_exit = 2131558461;
			
			// aapt resource value: 0x7f0d003e
			public const int com_mixpanel_android_logo = 2131558462;
			
			// aapt resource value: 0x7f0d003f
			public const int com_mixpanel_android_next = 2131558463;
			
			// aapt resource value: 0x7f0d0040
			public const int com_mixpanel_android_notification_image = 2131558464;
			
			// aapt resource value: 0x7f0d0041
			public const int com_mixpanel_android_previous = 2131558465;
			
			// aapt resource value: 0x7f0d0043
			public const int facebookappid = 2131558467;
			
			// aapt resource value: 0x7f0d0044
			public const int google_app_id = 2131558468;
			
			// aapt resource value: 0x7f0d0003
			public const int Hello = 2131558403;
			
			// aapt resource value: 0x7f0d0045
			public const int high = 2131558469;
			
			// aapt resource value: 0x7f0d0004
			public const int LeaderboardSortByAccuracy = 2131558404;
			
			// aapt resource value: 0x7f0d0005
			public const int LeaderboardSortByPoints = 2131558405;
			
			// aapt resource value: 0x7f0d0046
			public const int library_name = 2131558470;
			
			// aapt resource value: 0x7f0d0006
			public const int LinkToTermsPrivacy = 2131558406;
			
			// aapt resource value: 0x7f0d0047
			public const int low = 2131558471;
			
			// aapt resource value: 0x7f0d0048
			public const int medium = 2131558472;
			
			// aapt resource value: 0x7f0d0049
			public const int messenger_send_button_text = 2131558473;
			
			// aapt resource value: 0x7f0d004a
			public const int search_menu_title = 2131558474;
			
			// aapt resource value: 0x7f0d004b
			public const int status_bar_notification_info_overflow = 2131558475;
			
			// aapt resource value: 0x7f0d004c
			public const int tap_here_to_update = 2131558476;
			
			// aapt resource value: 0x7f0d004d
			public const int your_predication_confidence = 2131558477;
			
			// aapt resource value: 0x7f0d004e
			public const int your_rationale = 2131558478;
			
			static String() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private String() {
			}
		}
	}
}
#pragma warning restore 1591
