#pragma warning disable 1591

namespace Jallanor.Android {
	public partial class Resource {
		public partial class Id {
			public const int Accuracy = 2131296257;
			
			public const int action0 = 2131296612;
			
			public const int ActionBarAccept = 2131296258;
			
			public const int ActionBarCancel = 2131296259;
			
			public const int actions = 2131296630;
			
			public const int action_bar = 2131296613;
			
			public const int action_bar_activity_content = 2131296614;
			
			public const int action_bar_container = 2131296615;
			
			public const int action_bar_root = 2131296616;
			
			public const int action_bar_spinner = 2131296617;
			
			public const int action_bar_subtitle = 2131296618;
			
			public const int action_bar_title = 2131296619;
			
			public const int action_container = 2131296620;
			
			public const int action_context_bar = 2131296621;
			
			public const int action_divider = 2131296622;
			
			public const int action_image = 2131296623;
			
			public const int action_menu_divider = 2131296624;
			
			public const int action_menu_presenter = 2131296625;
			
			public const int action_mode_bar = 2131296626;
			
			public const int action_mode_bar_stub = 2131296627;
			
			public const int action_mode_close_button = 2131296628;
			
			public const int action_text = 2131296629;
			
			public const int activity_chooser_view_content = 2131296631;
			
			public const int add = 2131296632;
			
			public const int alertTitle = 2131296633;
			
			public const int ALT = 2131296256;
			
			public const int always = 2131296634;
			
			public const int AppVersionName = 2131296260;
			
			public const int AreaIndicator = 2131296261;
			
			public const int AreaPager = 2131296262;
			
			public const int async = 2131296635;
			
			public const int automatic = 2131296636;
			
			public const int AvailabilityButton = 2131296263;
			
			public const int Avatar = 2131296264;
			
			public const int AvatarOverlay = 2131296265;
			
			public const int AwayCheck = 2131296266;
			
			public const int AwayImageText = 2131296267;
			
			public const int AwayX = 2131296268;
			
			public const int BackgroundImageView = 2131296269;
			
			public const int barrier = 2131296637;
			
			public const int beginning = 2131296638;
			
			public const int blocking = 2131296639;
			
			public const int BlogEntryList = 2131296270;
			
			public const int BlogItemDetails = 2131296271;
			
			public const int BlogItemExcerpt = 2131296272;
			
			public const int BlogItemImage = 2131296273;
			
			public const int BlogItemRipple = 2131296274;
			
			public const int BlogItemTime = 2131296275;
			
			public const int BlogItemTitle = 2131296276;
			
			public const int BlogSwipeRefreshLayout = 2131296277;
			
			public const int Border = 2131296278;
			
			public const int bottom = 2131296640;
			
			public const int box_count = 2131296641;
			
			public const int btnDone = 2131296642;
			
			public const int btnHigh = 2131296643;
			
			public const int btnHighSupport = 2131296644;
			
			public const int btnLow = 2131296645;
			
			public const int btnLowSupport = 2131296646;
			
			public const int btnMedium = 2131296647;
			
			public const int btnMediumSupport = 2131296648;
			
			public const int btnSkip = 2131296649;
			
			public const int button = 2131296650;
			
			public const int buttonPanel = 2131296651;
			
			public const int cancel_action = 2131296652;
			
			public const int cancel_button = 2131296653;
			
			public const int caratView = 2131296654;
			
			public const int cardview = 2131296655;
			
			public const int center = 2131296656;
			
			public const int chains = 2131296657;
			
			public const int ChangeAvatarButton = 2131296280;
			
			public const int CheckBack = 2131296281;
			
			public const int checkbox = 2131296658;
			
			public const int chronometer = 2131296659;
			
			public const int Code = 2131296282;
			
			public const int collapseActionView = 2131296660;
			
			public const int com_facebook_body_frame = 2131296661;
			
			public const int com_facebook_button_xout = 2131296662;
			
			public const int com_facebook_device_auth_instructions = 2131296663;
			
			public const int com_facebook_fragment_container = 2131296664;
			
			public const int com_facebook_login_fragment_progress_bar = 2131296665;
			
			public const int com_facebook_smart_instructions_0 = 2131296666;
			
			public const int com_facebook_smart_instructions_or = 2131296667;
			
			public const int com_facebook_tooltip_bubble_view_bottom_pointer = 2131296668;
			
			public const int com_facebook_tooltip_bubble_view_text_body = 2131296669;
			
			public const int com_facebook_tooltip_bubble_view_top_pointer = 2131296670;
			
			public const int com_mixpanel_android_activity_survey_id = 2131296671;
			
			public const int com_mixpanel_android_button_exit = 2131296672;
			
			public const int com_mixpanel_android_button_exit_wrapper = 2131296673;
			
			public const int com_mixpanel_android_button_next = 2131296674;
			
			public const int com_mixpanel_android_button_previous = 2131296675;
			
			public const int com_mixpanel_android_multiple_choice_answer_text = 2131296676;
			
			public const int com_mixpanel_android_notification_bottom_wrapper = 2131296677;
			
			public const int com_mixpanel_android_notification_button = 2131296678;
			
			public const int com_mixpanel_android_notification_gradient = 2131296679;
			
			public const int com_mixpanel_android_notification_image = 2131296680;
			
			public const int com_mixpanel_android_notification_subtext = 2131296681;
			
			public const int com_mixpanel_android_notification_title = 2131296682;
			
			public const int com_mixpanel_android_progress_text = 2131296683;
			
			public const int com_mixpanel_android_question_card_holder = 2131296684;
			
			public const int confidenceRationaleView = 2131296685;
			
			public const int ConfidenceRationaleView = 2131296283;
			
			public const int ConfidenceTextView = 2131296284;
			
			public const int confirmation_code = 2131296686;
			
			public const int ConfirmPassword = 2131296285;
			
			public const int ContentFrame = 2131296286;
			
			public const int contentPanel = 2131296687;
			
			public const int ContestDates = 2131296287;
			
			public const int ContestDetailInfo = 2131296288;
			
			public const int ContestDetailPager = 2131296289;
			
			public const int ContestDetailTabIndicator = 2131296290;
			
			public const int ContestDetailTopView = 2131296291;
			
			public const int ContestGameInfo = 2131296292;
			
			public const int ContestImage = 2131296293;
			
			public const int ContestImageHolder = 2131296294;
			
			public const int ContestList = 2131296295;
			
			public const int ContestMoreInfo = 2131296296;
			
			public const int ContestMoreInfoArrow = 2131296297;
			
			public const int ContestPromoText = 2131296298;
			
			public const int ContestSwipeRefreshLayout = 2131296299;
			
			public const int ContestType = 2131296300;
			
			public const int ControlsContainer = 2131296301;
			
			public const int CrowdAwayLine = 2131296302;
			
			public const int CrowdAwayScore = 2131296303;
			
			public const int CrowdHomeLine = 2131296304;
			
			public const int CrowdHomeScore = 2131296305;
			
			public const int CrowdScore = 2131296306;
			
			public const int CrowdsLineContainer = 2131296307;
			
			public const int CTRL = 2131296279;
			
			public const int custom = 2131296688;
			
			public const int customPanel = 2131296689;
			
			public const int DashboardActivityCommentTeam = 2131296308;
			
			public const int DashboardActivityCommentText = 2131296309;
			
			public const int DashboardActivityCommentUsername = 2131296310;
			
			public const int DashboardActivityEarnPoints = 2131296311;
			
			public const int DashboardActivityLikeUsername = 2131296312;
			
			public const int DashboardActivityListView = 2131296313;
			
			public const int DashboardActivityPickLose = 2131296314;
			
			public const int DashboardActivityPickWin = 2131296315;
			
			public const int DashboardActivityUsername = 2131296316;
			
			public const int DashboardAreaIndicator = 2131296317;
			
			public const int DashboardAreaPager = 2131296318;
			
			public const int DashboardProfileAction = 2131296319;
			
			public const int DashboardProfileContainer = 2131296320;
			
			public const int DashboardProfileImage = 2131296321;
			
			public const int DashboardProfileLaunchPastPredictions = 2131296322;
			
			public const int DashboardProfileRating = 2131296323;
			
			public const int DashboardProfileUsername = 2131296324;
			
			public const int Dashboard_Profile_Accuracy = 2131296325;
			
			public const int Dashboard_Profile_Accuracy_Ent = 2131296326;
			
			public const int Dashboard_Profile_Accuracy_Exp = 2131296327;
			
			public const int Dashboard_Profile_Accuracy_Nov = 2131296328;
			
			public const int Dashboard_Profile_Accuracy_Pro = 2131296329;
			
			public const int Dashboard_Profile_Accuracy_Rank = 2131296330;
			
			public const int Dashboard_Profile_ActivePredictions = 2131296331;
			
			public const int Dashboard_Profile_ActivePredictionsLabel = 2131296332;
			
			public const int Dashboard_Profile_Activity = 2131296333;
			
			public const int Dashboard_Profile_Activity_Ent = 2131296334;
			
			public const int Dashboard_Profile_Activity_Exp = 2131296335;
			
			public const int Dashboard_Profile_Activity_Nov = 2131296336;
			
			public const int Dashboard_Profile_Activity_Pro = 2131296337;
			
			public const int Dashboard_Profile_Activity_Rank = 2131296338;
			
			public const int Dashboard_Profile_Points = 2131296339;
			
			public const int Dashboard_Profile_Points_Ent = 2131296340;
			
			public const int Dashboard_Profile_Points_Exp = 2131296341;
			
			public const int Dashboard_Profile_Points_Nov = 2131296342;
			
			public const int Dashboard_Profile_Points_Pro = 2131296343;
			
			public const int Dashboard_Profile_Points_Rank = 2131296344;
			
			public const int DateTime = 2131296345;
			
			public const int decor_content_parent = 2131296690;
			
			public const int default_activity_button = 2131296691;
			
			public const int Description = 2131296346;
			
			public const int DetailToggle = 2131296347;
			
			public const int DetailToggleImage = 2131296348;
			
			public const int dimensions = 2131296692;
			
			public const int direct = 2131296693;
			
			public const int disableHome = 2131296694;
			
			public const int Dismiss = 2131296349;
			
			public const int DismissContainer = 2131296350;
			
			public const int display_always = 2131296695;
			
			public const int Divider = 2131296351;
			
			public const int DragLayout = 2131296352;
			
			public const int DrawerLayout = 2131296353;
			
			public const int DrawerMenu = 2131296354;
			
			public const int DrawerMenuItemIcon = 2131296355;
			
			public const int DrawerMenuItemText = 2131296356;
			
			public const int DrawerPanel = 2131296357;
			
			public const int DrawerProfile = 2131296358;
			
			public const int edit_query = 2131296696;
			
			public const int Email = 2131296359;
			
			public const int EmailLoginButton = 2131296360;
			
			public const int EmptyBlogView = 2131296361;
			
			public const int EmptyView = 2131296362;
			
			public const int end = 2131296697;
			
			public const int end_padder = 2131296698;
			
			public const int errorBanner = 2131296699;
			
			public const int etComment = 2131296700;
			
			public const int expanded_menu = 2131296702;
			
			public const int expand_activities_button = 2131296701;
			
			public const int FinalAwayScore = 2131296364;
			
			public const int FinalHomeScore = 2131296365;
			
			public const int FinalName = 2131296366;
			
			public const int FinalScoreContainer = 2131296367;
			
			public const int FirstName = 2131296368;
			
			public const int forever = 2131296703;
			
			public const int ForgotPassword = 2131296369;
			
			public const int FUNCTION = 2131296363;
			
			public const int GameDateTime = 2131296370;
			
			public const int GamesList = 2131296387;
			
			public const int GameViewAwayScore = 2131296371;
			
			public const int GameViewCheckBackNoticeContainer = 2131296372;
			
			public const int GameViewCommentsContainer = 2131296373;
			
			public const int GameViewCrowdScore = 2131296374;
			
			public const int GameViewEndedNoticeContainer = 2131296375;
			
			public const int GameViewGameInfo = 2131296376;
			
			public const int GameViewGameTime = 2131296377;
			
			public const int GameViewGameVenue = 2131296378;
			
			public const int GameViewHomeScore = 2131296379;
			
			public const int GameViewKickoffNoticeContainer = 2131296380;
			
			public const int GameViewOUScore = 2131296381;
			
			public const int GameViewScorePickerContainer = 2131296382;
			
			public const int GameViewTeams = 2131296383;
			
			public const int GameViewToText = 2131296384;
			
			public const int GameViewVegasScore = 2131296385;
			
			public const int GameViewYourScore = 2131296386;
			
			public const int GenericListHeader = 2131296388;
			
			public const int gone = 2131296704;
			
			public const int guideline = 2131296705;
			
			public const int Header = 2131296389;
			
			public const int HeaderCenter = 2131296390;
			
			public const int HeaderText = 2131296391;
			
			public const int hello = 2131296706;
			
			public const int HelpPlaceholderTextView = 2131296392;
			
			public const int HelpPlaceholderView = 2131296393;
			
			public const int HelpRefreshLayout = 2131296394;
			
			public const int HelpVersionTextView = 2131296395;
			
			public const int HelpWebView = 2131296396;
			
			public const int home = 2131296707;
			
			public const int homeAsUp = 2131296708;
			
			public const int HomeCheck = 2131296397;
			
			public const int HomeImageText = 2131296398;
			
			public const int HomeSportsGamesGameList = 2131296399;
			
			public const int HomeSportsGamesGroupList = 2131296400;
			
			public const int HomeSportsGamesProgressBar = 2131296401;
			
			public const int HomeSportsProgressBar = 2131296402;
			
			public const int HomeSportsSportList = 2131296403;
			
			public const int HomeX = 2131296404;
			
			public const int icon = 2131296709;
			
			public const int Icon = 2131296405;
			
			public const int icon_group = 2131296710;
			
			public const int ifRoom = 2131296711;
			
			public const int Image = 2131296406;
			
			public const int image = 2131296712;
			
			public const int ImageIcon = 2131296407;
			
			public const int info = 2131296713;
			
			public const int inline = 2131296714;
			
			public const int invisible = 2131296715;
			
			public const int italic = 2131296716;
			
			public const int large = 2131296717;
			
			public const int LastName = 2131296408;
			
			public const int Leaderboard = 2131296409;
			
			public const int LeaderboardEntryAccuracy = 2131296410;
			
			public const int LeaderboardEntryImage = 2131296411;
			
			public const int LeaderboardEntryName = 2131296412;
			
			public const int LeaderboardEntryPoints = 2131296413;
			
			public const int LeaderboardEntryPosition = 2131296414;
			
			public const int LeaderboardInfoText = 2131296415;
			
			public const int LeaderboardInfoTextContentText = 2131296416;
			
			public const int LeaderboardInfoTextHeaderArrow = 2131296417;
			
			public const int LeaderboardInfoTextHeaderText = 2131296418;
			
			public const int LeaderboardList = 2131296419;
			
			public const int LeaderboardSortByAccuracy = 2131296420;
			
			public const int LeaderboardSortByPoints = 2131296421;
			
			public const int League = 2131296422;
			
			public const int left = 2131296718;
			
			public const int line1 = 2131296719;
			
			public const int line2 = 2131296720;
			
			public const int line3 = 2131296721;
			
			public const int listMode = 2131296722;
			
			public const int list_item = 2131296723;
			
			public const int LiveGamesList = 2131296423;
			
			public const int llResult = 2131296724;
			
			public const int LoginTerms = 2131296424;
			
			public const int MainProfileImage = 2131296426;
			
			public const int MainProfileName = 2131296427;
			
			public const int media_actions = 2131296725;
			
			public const int message = 2131296726;
			
			public const int Message = 2131296428;
			
			public const int messenger_send_button = 2131296727;
			
			public const int META = 2131296425;
			
			public const int middle = 2131296728;
			
			public const int MiddleArea = 2131296429;
			
			public const int MoreInfo = 2131296430;
			
			public const int multiply = 2131296729;
			
			public const int Name = 2131296431;
			
			public const int never = 2131296730;
			
			public const int never_display = 2131296731;
			
			public const int NewsItemDetails = 2131296432;
			
			public const int NewsItemRipple = 2131296433;
			
			public const int none = 2131296732;
			
			public const int normal = 2131296733;
			
			public const int Notice = 2131296434;
			
			public const int NoticeCode = 2131296435;
			
			public const int notification_background = 2131296734;
			
			public const int notification_main_column = 2131296735;
			
			public const int notification_main_column_container = 2131296736;
			
			public const int NumberPickerContainer = 2131296436;
			
			public const int open_graph = 2131296737;
			
			public const int OU = 2131296437;
			
			public const int OUContainer = 2131296438;
			
			public const int OUPercent = 2131296439;
			
			public const int OUPercentArrow = 2131296440;
			
			public const int OUScore = 2131296441;
			
			public const int OUScoreLabel = 2131296442;
			
			public const int OUWinContainer = 2131296443;
			
			public const int OUWinText = 2131296444;
			
			public const int packed = 2131296738;
			
			public const int page = 2131296739;
			
			public const int panelComment = 2131296740;
			
			public const int parent = 2131296741;
			
			public const int ParentContainer = 2131296445;
			
			public const int parentPanel = 2131296742;
			
			public const int Password = 2131296446;
			
			public const int percent = 2131296743;
			
			public const int PlaceholderTextView = 2131296447;
			
			public const int PlaceholderView = 2131296448;
			
			public const int Points = 2131296449;
			
			public const int PointsContainer = 2131296450;
			
			public const int PredictionCount = 2131296451;
			
			public const int PredictionCrowdAwayScore = 2131296452;
			
			public const int PredictionCrowdHomeScore = 2131296453;
			
			public const int PredictionDecoration = 2131296454;
			
			public const int PredictionDecorationContainer = 2131296455;
			
			public const int PredictionOwnAwayScore = 2131296456;
			
			public const int PredictionOwnHomeScore = 2131296457;
			
			public const int PredictionOwnName = 2131296458;
			
			public const int Predictions = 2131296461;
			
			public const int PredictionsList = 2131296462;
			
			public const int PredictionStatus = 2131296459;
			
			public const int PredictionsText = 2131296463;
			
			public const int PredictionTotal = 2131296460;
			
			public const int Prize = 2131296464;
			
			public const int PrizesContainer = 2131296465;
			
			public const int PrizesEmpty = 2131296466;
			
			public const int ProgressBar = 2131296467;
			
			public const int progress_bar = 2131296744;
			
			public const int progress_circular = 2131296745;
			
			public const int progress_horizontal = 2131296746;
			
			public const int radio = 2131296747;
			
			public const int Rank = 2131296468;
			
			public const int RationaleTextView = 2131296469;
			
			public const int RefreshLayout = 2131296470;
			
			public const int Reset = 2131296471;
			
			public const int right = 2131296748;
			
			public const int right_icon = 2131296749;
			
			public const int right_side = 2131296750;
			
			public const int Ripple = 2131296472;
			
			public const int Row1 = 2131296473;
			
			public const int Row2 = 2131296474;
			
			public const int Row4 = 2131296475;
			
			public const int Row5 = 2131296476;
			
			public const int Rules = 2131296477;
			
			public const int RulesEmpty = 2131296478;
			
			public const int ScoringAreaIndicator = 2131296481;
			
			public const int ScoringAreaPager = 2131296482;
			
			public const int ScoringPlaceholderTextView = 2131296483;
			
			public const int ScoringPlaceholderView = 2131296484;
			
			public const int ScoringRefreshLayout = 2131296485;
			
			public const int ScoringWebView = 2131296486;
			
			public const int screen = 2131296751;
			
			public const int scrollIndicatorDown = 2131296752;
			
			public const int scrollIndicatorUp = 2131296753;
			
			public const int scrollView = 2131296754;
			
			public const int ScrollView = 2131296487;
			
			public const int search_badge = 2131296755;
			
			public const int search_bar = 2131296756;
			
			public const int search_button = 2131296757;
			
			public const int search_close_btn = 2131296758;
			
			public const int search_edit_frame = 2131296759;
			
			public const int search_go_btn = 2131296760;
			
			public const int search_mag_icon = 2131296761;
			
			public const int search_plate = 2131296762;
			
			public const int search_src_text = 2131296763;
			
			public const int search_voice_btn = 2131296764;
			
			public const int select_dialog_listview = 2131296765;
			
			public const int SendCode = 2131296488;
			
			public const int Share = 2131296489;
			
			public const int ShareButton = 2131296490;
			
			public const int ShareContainer = 2131296491;
			
			public const int ShareIcon = 2131296492;
			
			public const int SHIFT = 2131296479;
			
			public const int shortcut = 2131296766;
			
			public const int showCustom = 2131296767;
			
			public const int ShowHideVerification = 2131296493;
			
			public const int showHome = 2131296768;
			
			public const int showTitle = 2131296769;
			
			public const int SignUp = 2131296494;
			
			public const int small = 2131296770;
			
			public const int spacer = 2131296771;
			
			public const int SplashFacebookLoginButton = 2131296495;
			
			public const int SplashLinks = 2131296496;
			
			public const int SplashLoginPanel = 2131296497;
			
			public const int SplashLogo = 2131296498;
			
			public const int SplashProgressBar = 2131296499;
			
			public const int split_action_bar = 2131296772;
			
			public const int Spread = 2131296500;
			
			public const int spread = 2131296773;
			
			public const int SpreadContainer = 2131296501;
			
			public const int SpreadPercent = 2131296502;
			
			public const int SpreadPercentArrow = 2131296503;
			
			public const int SpreadWinContainer = 2131296504;
			
			public const int SpreadWinText = 2131296505;
			
			public const int spread_inside = 2131296774;
			
			public const int src_atop = 2131296775;
			
			public const int src_in = 2131296776;
			
			public const int src_over = 2131296777;
			
			public const int standard = 2131296778;
			
			public const int start = 2131296779;
			
			public const int status_bar_latest_event_content = 2131296780;
			
			public const int submenuarrow = 2131296781;
			
			public const int SubmitButton = 2131296506;
			
			public const int submit_area = 2131296782;
			
			public const int SYM = 2131296480;
			
			public const int tabMode = 2131296783;
			
			public const int tag_transition_group = 2131296784;
			
			public const int TapToPredict = 2131296507;
			
			public const int TapToPredictContainer = 2131296508;
			
			public const int TeamACrowdChange = 2131296509;
			
			public const int TeamACrowdOU = 2131296510;
			
			public const int TeamACrowdOUChange = 2131296511;
			
			public const int TeamACrowdScore = 2131296512;
			
			public const int TeamACrowdsLine = 2131296515;
			
			public const int TeamACrowdSpread = 2131296513;
			
			public const int TeamACrowdSpreadChange = 2131296514;
			
			public const int TeamADownControl = 2131296516;
			
			public const int TeamAFinalOU = 2131296517;
			
			public const int TeamAFinalScore = 2131296518;
			
			public const int TeamAFinalSpread = 2131296519;
			
			public const int TeamAHeader = 2131296520;
			
			public const int TeamAMoreInfoContainer = 2131296521;
			
			public const int TeamAName = 2131296522;
			
			public const int TeamANumberPicker = 2131296523;
			
			public const int TeamAUpControl = 2131296524;
			
			public const int TeamAUserOU = 2131296525;
			
			public const int TeamAUserScore = 2131296526;
			
			public const int TeamAUserSpread = 2131296527;
			
			public const int TeamAVegasChange = 2131296528;
			
			public const int TeamAVegasLine = 2131296529;
			
			public const int TeamAVegasOU = 2131296530;
			
			public const int TeamAVegasOUChange = 2131296531;
			
			public const int TeamAVegasScore = 2131296532;
			
			public const int TeamAVegasSpread = 2131296533;
			
			public const int TeamAVegasSpreadChange = 2131296534;
			
			public const int TeamAWinnerIndicator = 2131296535;
			
			public const int TeamAYouScore = 2131296536;
			
			public const int TeamBCrowdChange = 2131296537;
			
			public const int TeamBCrowdOU = 2131296538;
			
			public const int TeamBCrowdOUChange = 2131296539;
			
			public const int TeamBCrowdScore = 2131296540;
			
			public const int TeamBCrowdsLine = 2131296543;
			
			public const int TeamBCrowdSpread = 2131296541;
			
			public const int TeamBCrowdSpreadChange = 2131296542;
			
			public const int TeamBDownControl = 2131296544;
			
			public const int TeamBFinalOU = 2131296545;
			
			public const int TeamBFinalScore = 2131296546;
			
			public const int TeamBFinalSpread = 2131296547;
			
			public const int TeamBHeader = 2131296548;
			
			public const int TeamBMoreInfoContainer = 2131296549;
			
			public const int TeamBName = 2131296550;
			
			public const int TeamBNumberPicker = 2131296551;
			
			public const int TeamBUpControl = 2131296552;
			
			public const int TeamBUserOU = 2131296553;
			
			public const int TeamBUserScore = 2131296554;
			
			public const int TeamBUserSpread = 2131296555;
			
			public const int TeamBVegasChange = 2131296556;
			
			public const int TeamBVegasLine = 2131296557;
			
			public const int TeamBVegasOU = 2131296558;
			
			public const int TeamBVegasOUChange = 2131296559;
			
			public const int TeamBVegasScore = 2131296560;
			
			public const int TeamBVegasSpread = 2131296561;
			
			public const int TeamBVegasSpreadChange = 2131296562;
			
			public const int TeamBWinnerIndicator = 2131296563;
			
			public const int TeamBYouScore = 2131296564;
			
			public const int Terms = 2131296565;
			
			public const int text = 2131296785;
			
			public const int text2 = 2131296786;
			
			public const int TextIcon = 2131296566;
			
			public const int textSpacerNoButtons = 2131296787;
			
			public const int textSpacerNoTitle = 2131296788;
			
			public const int textView1 = 2131296789;
			
			public const int Time = 2131296567;
			
			public const int time = 2131296790;
			
			public const int Title = 2131296568;
			
			public const int title = 2131296791;
			
			public const int titleDividerNoCustom = 2131296792;
			
			public const int title_template = 2131296793;
			
			public const int Toolbar = 2131296569;
			
			public const int top = 2131296794;
			
			public const int TopBorder = 2131296570;
			
			public const int topPanel = 2131296795;
			
			public const int triangle = 2131296796;
			
			public const int tvCharCounter = 2131296797;
			
			public const int tvComment = 2131296798;
			
			public const int tvConfidence = 2131296799;
			
			public const int tvDefault = 2131296800;
			
			public const int tvHigh = 2131296801;
			
			public const int tvLow = 2131296802;
			
			public const int tvMedium = 2131296803;
			
			public const int tvOptional1 = 2131296804;
			
			public const int tv_prediction = 2131296805;
			
			public const int tv_prediction_result = 2131296806;
			
			public const int tv_rationale = 2131296807;
			
			public const int tv_rationale_result = 2131296808;
			
			public const int Underdog = 2131296571;
			
			public const int UnderdogContainer = 2131296572;
			
			public const int UnderdogPercent = 2131296573;
			
			public const int UnderdogPercentArrow = 2131296574;
			
			public const int UnderdogWinContainer = 2131296575;
			
			public const int UnderdogWinText = 2131296576;
			
			public const int underline = 2131296809;
			
			public const int uniform = 2131296810;
			
			public const int unknown = 2131296811;
			
			public const int up = 2131296812;
			
			public const int updateButton = 2131296813;
			
			public const int updateButtonTopBorder = 2131296814;
			
			public const int useLogo = 2131296815;
			
			public const int Username = 2131296587;
			
			public const int UsernameSuggestions = 2131296588;
			
			public const int UserPerformanceAvatar = 2131296577;
			
			public const int UserPerformanceView = 2131296578;
			
			public const int UserProfileIndicator = 2131296579;
			
			public const int UserProfileNewsList = 2131296580;
			
			public const int UserProfilePager = 2131296581;
			
			public const int UserProfilePerformanceTopView = 2131296582;
			
			public const int UserProfileStatisticsContainer = 2131296583;
			
			public const int UserProfileStatisticsIndicator = 2131296584;
			
			public const int UserProfileStatisticsPager = 2131296585;
			
			public const int UserStatsView = 2131296586;
			
			public const int VegasAwayLine = 2131296589;
			
			public const int VegasAwayScore = 2131296590;
			
			public const int VegasHomeLine = 2131296591;
			
			public const int VegasHomeScore = 2131296592;
			
			public const int VegasLineContainer = 2131296593;
			
			public const int VegasLineOU = 2131296594;
			
			public const int VegasOUContainer = 2131296595;
			
			public const int VegasScore = 2131296596;
			
			public const int Venue = 2131296597;
			
			public const int VerificationDetails = 2131296598;
			
			public const int view_expandable_contentLayout = 2131296816;
			
			public const int view_expandable_headerlayout = 2131296817;
			
			public const int VsText = 2131296599;
			
			public const int WebView = 2131296600;
			
			public const int Win = 2131296601;
			
			public const int WinContainer = 2131296602;
			
			public const int WinPercent = 2131296603;
			
			public const int WinPercentArrow = 2131296604;
			
			public const int WinText = 2131296605;
			
			public const int withText = 2131296818;
			
			public const int wrap = 2131296819;
			
			public const int wrap_content = 2131296820;
			
			public const int YourAwayLine = 2131296607;
			
			public const int YourAwayScore = 2131296608;
			
			public const int YourHomeLine = 2131296609;
			
			public const int YourHomeScore = 2131296610;
			
			public const int YourScore = 2131296611;
			
			public const int YouScoreContainer = 2131296606;
			
			static Id()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Id()
			{
			}
		}
		
		public partial class Integer {
			public const int abc_config_activityDefaultDur = 2131361792;
			
			public const int abc_config_activityShortDur = 2131361793;
			
			public const int cancel_button_image_alpha = 2131361794;
			
			public const int config_tooltipAnimTime = 2131361795;
			
			public const int default_blur_radius = 2131361796;
			
			public const int default_circle_indicator_orientation = 2131361797;
			
			public const int default_downsample_factor = 2131361798;
			
			public const int default_title_indicator_footer_indicator_style = 2131361799;
			
			public const int default_title_indicator_line_position = 2131361800;
			
			public const int default_underline_indicator_fade_delay = 2131361801;
			
			public const int default_underline_indicator_fade_length = 2131361802;
			
			public const int google_play_services_version = 2131361803;
			
			public const int status_bar_notification_info_maxnum = 2131361804;
			
			static Integer()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Integer()
			{
			}
		}
		
		public partial class Id {
			public const int accuracy = 2131296821;
			public const int action_buttons = 2131296822;
			public const int action_final_score = 2131296823;
			public const int action_points = 2131296824;
			public const int action_predict = 2131296825;
			public const int action_save_prediction = 2131296826;
			public const int action_separator = 2131296827;
			public const int action_share_prediction = 2131296828;
			public const int action_share_prediction_top = 2131296829;
			public const int action_spread = 2131296830;
			public const int action_total = 2131296831;
			public const int avatar = 2131296832;
			public const int avatarChangeButton = 2131296833;
			public const int Away = 2131296834;
			public const int away_team_prediction = 2131296835;
			public const int away_team_score_final = 2131296836;
			public const int AwayAverage = 2131296837;
			public const int AwayHomeTeamView = 2131296838;
			public const int AwayResult = 2131296839;
			public const int AwayScore = 2131296840;
			public const int AwaySpred = 2131296841;
			public const int BackgroundImage = 2131296842;
			public const int btnComment = 2131296843;
			public const int btnHighConfidence = 2131296844;
			public const int btnLowConfidence = 2131296845;
			public const int btnMediumConfidence = 2131296846;
			public const int btnSkipComment = 2131296847;
			public const int CancelAction = 2131296848;
			public const int checkUsernameButton = 2131296849;
			public const int CommitPrediction = 2131296850;
			public const int confirmPassword = 2131296851;
			public const int container = 2131296852;
			public const int contest_game_group_item = 2131296853;
			public const int contest_game_info = 2131296854;
			public const int contestConfidence = 2131296855;
			public const int contestConfidenceSection = 2131296856;
			public const int contestRationale = 2131296857;
			public const int crowds_value_away_score = 2131296858;
			public const int crowds_value_home_score = 2131296859;
			public const int currentContestsView = 2131296860;
			public const int date_time = 2131296861;
			public const int Dates = 2131296862;
			public const int details = 2131296863;
			public const int dismissButton = 2131296864;
			public const int email = 2131296865;
			public const int eventDateTime = 2131296866;
			public const int excerpt = 2131296867;
			public const int featuredImage = 2131296868;
			public const int FinalLabel = 2131296869;
			public const int firstName = 2131296870;
			public const int game_date = 2131296871;
			public const int GameKickOff = 2131296872;
			public const int gamesProgressBar = 2131296873;
			public const int GameTime = 2131296874;
			public const int gameTime = 2131296875;
			public const int GameVenue = 2131296876;
			public const int gameVenue = 2131296877;
			public const int HandleBar = 2131296878;
			public const int header = 2131296879;
			public const int header_text = 2131296880;
			public const int help_app_version = 2131296881;
			public const int help_placeholder_text = 2131296882;
			public const int help_placeholder_view = 2131296883;
			public const int help_refresh_layout = 2131296884;
			public const int help_webview = 2131296885;
			public const int Home = 2131296886;
			public const int home_team_prediction = 2131296887;
			public const int home_team_score_final = 2131296888;
			public const int HomeAverage = 2131296889;
			public const int HomeResult = 2131296890;
			public const int HomeScore = 2131296891;
			public const int HomeSpread = 2131296892;
			public const int IconTextRowImageView = 2131296893;
			public const int IconTextRowTextView = 2131296894;
			public const int imageIcon = 2131296895;
			public const int jallanor_game_list_tap_to_predict_container = 2131296896;
			public const int jallanor_game_tap_to_prediction = 2131296897;
			public const int jallanor_live_game_date = 2131296898;
			public const int jallanor_live_game_info_container = 2131296899;
			public const int jallanor_live_game_league = 2131296900;
			public const int jallanor_live_game_ripple = 2131296901;
			public const int jallanor_live_game_team_a_crowd_change = 2131296902;
			public const int jallanor_live_game_team_a_crowd_score = 2131296903;
			public const int jallanor_live_game_team_a_icon = 2131296904;
			public const int jallanor_live_game_team_a_name = 2131296905;
			public const int jallanor_live_game_team_a_score = 2131296906;
			public const int jallanor_live_game_team_a_user_score = 2131296907;
			public const int jallanor_live_game_team_a_vegas_change = 2131296908;
			public const int jallanor_live_game_team_a_vegas_score = 2131296909;
			public const int jallanor_live_game_team_b_crowd_change = 2131296910;
			public const int jallanor_live_game_team_b_crowd_score = 2131296911;
			public const int jallanor_live_game_team_b_icon = 2131296912;
			public const int jallanor_live_game_team_b_name = 2131296913;
			public const int jallanor_live_game_team_b_score = 2131296914;
			public const int jallanor_live_game_team_b_user_score = 2131296915;
			public const int jallanor_live_game_team_b_vegas_change = 2131296916;
			public const int jallanor_live_game_team_b_vegas_score = 2131296917;
			public const int lastName = 2131296918;
			public const int leaderboard_header_label = 2131296919;
			public const int leaderboard_list = 2131296920;
			public const int leaderboard_message_arrow = 2131296921;
			public const int leaderboard_message_label = 2131296922;
			public const int leaderboard_message_layout = 2131296923;
			public const int leaderboardAccuracy = 2131296924;
			public const int leaderboardAvatar = 2131296925;
			public const int leaderboardName = 2131296926;
			public const int leaderboardPoints = 2131296927;
			public const int leaderboardRank = 2131296928;
			public const int league = 2131296929;
			public const int LeftDrawer = 2131296930;
			public const int LeftDrawerPanel = 2131296931;
			public const int LiveGamesViewPager = 2131296932;
			public const int MainContainer = 2131296933;
			public const int mainScrollView = 2131296934;
			public const int more_info = 2131296935;
			public const int my_awesome_toolbar = 2131296936;
			public const int name = 2131296937;
			public const int new_user_performance_background = 2131296938;
			public const int newsListView = 2131296939;
			public const int ou_win = 2131296940;
			public const int ou_win_arrow = 2131296941;
			public const int OverBar = 2131296942;
			public const int OverInput = 2131296943;
			public const int password = 2131296944;
			public const int performance_container = 2131296945;
			public const int performance_content = 2131296946;
			public const int placeholderTextView = 2131296947;
			public const int placeholderView = 2131296948;
			public const int points = 2131296949;
			public const int PointsTextView = 2131296950;
			public const int prediction_status = 2131296951;
			public const int predictions_list = 2131296952;
			public const int predictionsListView = 2131296953;
			public const int predictionsView = 2131296954;
			public const int prize = 2131296955;
			public const int ProfileContainer = 2131296956;
			public const int profileImage = 2131296957;
			public const int profileImageOverlay = 2131296958;
			public const int ProfileImageView = 2131296959;
			public const int ProfileTextView = 2131296960;
			public const int publishDate = 2131296961;
			public const int rank = 2131296962;
			public const int ResultBar = 2131296963;
			public const int ripple = 2131296964;
			public const int roundsList = 2131296965;
			public const int roundsSpinner = 2131296966;
			public const int scoring_placeholder_text = 2131296967;
			public const int scoring_placeholder_view = 2131296968;
			public const int scoring_refresh_layout = 2131296969;
			public const int scoring_webview = 2131296970;
			public const int shareButton = 2131296971;
			public const int shareContainer = 2131296972;
			public const int shareView = 2131296973;
			public const int spread_win = 2131296974;
			public const int spread_win_arrow = 2131296975;
			public const int stadium_name = 2131296976;
			public const int statistics_container = 2131296977;
			public const int statistics_view_container = 2131296978;
			public const int statisticsIndicatorView = 2131296979;
			public const int statisticsView = 2131296980;
			public const int submitButton = 2131296981;
			public const int swipeRefreshLayout = 2131296982;
			public const int TbdBar = 2131296983;
			public const int team_a_crowd_ou = 2131296984;
			public const int team_a_crowd_score = 2131296985;
			public const int team_a_crowd_spread = 2131296986;
			public const int team_a_final_ou = 2131296987;
			public const int team_a_final_score = 2131296988;
			public const int team_a_final_spread = 2131296989;
			public const int team_a_more_info_container = 2131296990;
			public const int team_a_name = 2131296991;
			public const int team_a_score_down_button = 2131296992;
			public const int team_a_score_spinner = 2131296993;
			public const int team_a_score_up_button = 2131296994;
			public const int team_a_subtitle = 2131296995;
			public const int team_a_title = 2131296996;
			public const int team_a_user_ou = 2131296997;
			public const int team_a_user_score = 2131296998;
			public const int team_a_user_spread = 2131296999;
			public const int team_a_vegas_ou = 2131297000;
			public const int team_a_vegas_score = 2131297001;
			public const int team_a_vegas_spread = 2131297002;
			public const int team_a_winner_indicator = 2131297003;
			public const int team_b_crowd_ou = 2131297004;
			public const int team_b_crowd_score = 2131297005;
			public const int team_b_crowd_spread = 2131297006;
			public const int team_b_final_ou = 2131297007;
			public const int team_b_final_score = 2131297008;
			public const int team_b_final_spread = 2131297009;
			public const int team_b_more_info_container = 2131297010;
			public const int team_b_name = 2131297011;
			public const int team_b_score_down_button = 2131297012;
			public const int team_b_score_spinner = 2131297013;
			public const int team_b_score_up_button = 2131297014;
			public const int team_b_subtitle = 2131297015;
			public const int team_b_title = 2131297016;
			public const int team_b_user_ou = 2131297017;
			public const int team_b_user_score = 2131297018;
			public const int team_b_user_spread = 2131297019;
			public const int team_b_vegas_ou = 2131297020;
			public const int team_b_vegas_score = 2131297021;
			public const int team_b_vegas_spread = 2131297022;
			public const int team_b_winner_indicator = 2131297023;
			public const int TeamAAlias = 2131297024;
			public const int teamAAlias = 2131297025;
			public const int teamACrowdScore = 2131297026;
			public const int teamAUserScore = 2131297027;
			public const int TeamBAlias = 2131297028;
			public const int teamBAlias = 2131297029;
			public const int teamBCrowdScore = 2131297030;
			public const int teamBUserScore = 2131297031;
			public const int termsText = 2131297032;
			public const int textIcon = 2131297033;
			public const int TitledFragmentIndicator = 2131297034;
			public const int toolbar = 2131297035;
			public const int tvDefaultConfidence = 2131297036;
			public const int tvErrorBanner = 2131297037;
			public const int tvHighConfidence = 2131297038;
			public const int tvLowConfidence = 2131297039;
			public const int tvMediumConfidence = 2131297040;
			public const int Type = 2131297041;
			public const int underdog_win = 2131297042;
			public const int underdog_win_arrow = 2131297043;
			public const int UpdateConfidenceRationaleButton = 2131297044;
			public const int UpdateConfidenceRationaleButtonTopBorder = 2131297045;
			public const int user_prediction = 2131297046;
			public const int username = 2131297047;
			public const int usernameMessage = 2131297048;
			public const int usernameView = 2131297049;
			public const int vegas_value_away_score = 2131297050;
			public const int vegas_value_home_score = 2131297051;
			public const int vegas_value_total = 2131297052;
			public const int VegasRow = 2131297053;
			public const int VegasRow2 = 2131297054;
			public const int viewPagerTabIndicator = 2131297055;
			public const int webview = 2131297056;
			public const int winArrow = 2131297057;
			public const int winView = 2131297058;
		}
		
		public partial class Layout {
			public const int ActivityMain = 2131427454;
			public const int ActivityUserProfile = 2131427455;
			public const int BottomBarView = 2131427456;
			public const int content = 2131427457;
			public const int ContestGameHeaderItem = 2131427458;
			public const int ContestGameItem = 2131427459;
			public const int CurrentContestsLayout = 2131427460;
			public const int dialog_confidence_score = 2131427461;
			public const int game_item = 2131427462;
			public const int header = 2131427463;
			public const int home_game_item = 2131427464;
			public const int jallanor_help_fragment = 2131427465;
			public const int jallanor_leaderboard_fragment = 2131427466;
			public const int jallanor_scoring_fragment = 2131427467;
			public const int ListBlogEntry = 2131427468;
			public const int ListItem_ContestLeaderboard = 2131427469;
			public const int ListItem_Game = 2131427470;
			public const int ListItem_Leaderboard = 2131427471;
			public const int listitem_usernews = 2131427472;
			public const int ListItemContest = 2131427473;
			public const int ListItemContestGame = 2131427474;
			public const int ListViewRowIconAndText = 2131427475;
			public const int pager_item_statistic = 2131427476;
			public const int prediction_item_l = 2131427477;
			public const int prediction_item_w = 2131427478;
			public const int PredictionList = 2131427479;
			public const int PredictionsHeaderTextLayout = 2131427480;
			public const int RoundView = 2131427481;
			public const int UserProfilePerformanceLayout = 2131427482;
			public const int UserProfilePredictionsLayout = 2131427483;
		}
		
		public partial class Color {
			public const int deepSkyBlue = 2131099648;
			public const int forty = 2131099649;
			public const int green = 2131099650;
			public const int jallanor_background_color_news = 2131099651;
			public const int lightish_blue = 2131099652;
			public const int mediumGrey = 2131099653;
			public const int my_dark_blue = 2131099654;
			public const int primary = 2131099655;
			public const int primaryLight = 2131099656;
			public const int TextColor = 2131099657;
			public const int white = 2131099658;
		}
		
		public partial class Drawable {
			public const int acc_default_avatar = 2131230720;
			public const int appbar = 2131230721;
			public const int AppLogo = 2131230722;
			public const int arrow_green = 2131230723;
			public const int arrow_red = 2131230724;
			public const int avatar_default = 2131230725;
			public const int cfl_generic = 2131230726;
			public const int epl_generic = 2131230727;
			public const int expander_down = 2131230728;
			public const int expander_up = 2131230729;
			public const int ic_chart = 2131230730;
			public const int ic_launcher = 2131230731;
			public const int ic_newspaper = 2131230732;
			public const int ic_placeholder = 2131230733;
			public const int ic_trophy = 2131230734;
			public const int ic_user = 2131230735;
			public const int ic_won_down = 2131230736;
			public const int icon_increase = 2131230737;
			public const int LargeIcon = 2131230738;
			public const int logout = 2131230739;
			public const int mlb = 2131230740;
			public const int nba = 2131230741;
			public const int ncaab = 2131230742;
			public const int ncaaf_generic = 2131230743;
			public const int nfl_generic = 2131230744;
			public const int podium = 2131230745;
			public const int QuestionMark = 2131230746;
			public const int stats_arrow_green_up = 2131230747;
			public const int stats_arrow_red_down = 2131230748;
		}
		
		public partial class Style {
			public const int BlackHeader = 2131623936;
			public const int DarkProgressDialog = 2131623937;
			public const int JallanorFh1 = 2131623938;
			public const int JallanorFh2 = 2131623939;
			public const int LightDialog = 2131623940;
			public const int ProgressDialogStyle = 2131623941;
			public const int TextAppearance_Bold = 2131623942;
			public const int TextAppearance_BoldItalic = 2131623943;
			public const int Theme_CustomProgressDialog = 2131623944;
			public const int Theme_Jallanor_Baseball_V2 = 2131623945;
			public const int Theme_Jallanor_Basketball_V2 = 2131623946;
			public const int Theme_Jallanor_Football_V2 = 2131623947;
			public const int Theme_Jallanor_Soccer_V2 = 2131623948;
			public const int Theme_Jallanor_V2 = 2131623949;
			public const int Theme_Login = 2131623950;
			public const int WhiteHeader = 2131623951;
		}
		
		public partial class Styleable {
			public static int[] ActionBar;
			public static int[] ActionBarLayout;
			public static int[] ActionMenuItemView;
			public static int[] ActionMenuView;
			public static int[] ActionMode;
			public static int[] ActivityChooserView;
			public static int[] AlertDialog;
			public static int[] AppCompatImageView;
			public static int[] AppCompatSeekBar;
			public static int[] AppCompatTextHelper;
			public static int[] AppCompatTextView;
			public static int[] AppCompatTheme;
			public static int[] ButtonBarLayout;
			public static int[] CardView;
			public static int[] CirclePageIndicator;
			public static int[] CircularImageView;
			public static int[] ColorStateListItem;
			public static int[] CompoundButton;
			public static int[] com_facebook_like_view;
			public static int[] com_facebook_login_view;
			public static int[] com_facebook_profile_picture_view;
			public static int[] ConstraintLayout_Layout;
			public static int[] ConstraintLayout_placeholder;
			public static int[] ConstraintSet;
			public static int[] CustomCircularImageViewTheme;
			public static int[] DragTopLayout;
			public static int[] DrawerArrowToggle;
			public static int[] ExpandableLayout;
			public static int[] FontFamily;
			public static int[] FontFamilyFont;
			public static int[] LinearConstraintLayout;
			public static int[] LinearLayoutCompat;
			public static int[] LinearLayoutCompat_Layout;
			public static int[] LinePageIndicator;
			public static int[] ListPopupWindow;
			public static int[] MenuGroup;
			public static int[] MenuItem;
			public static int[] MenuView;
			public static int[] PopupWindow;
			public static int[] PopupWindowBackgroundState;
			public static int[] PxBlurringView;
			public static int[] RecycleListView;
			public static int[] RippleView;
			public static int[] SearchView;
			public static int[] Spinner;
			public static int[] StyleablePagerTabStrip;
			public static int[] SwitchCompat;
			public static int[] TextAppearance;
			public static int[] TitlePageIndicator;
			public static int[] Toolbar;
			public static int[] UnderlinePageIndicator;
			public static int[] View;
			public static int[] ViewBackgroundHelper;
			public static int[] ViewPagerIndicator;
			public static int[] ViewStubCompat;
		}
	}
}
#pragma warning restore 1591
