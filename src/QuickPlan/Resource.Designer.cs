#pragma warning disable 1591

namespace QuickPlan {
	
	
	/// <summary>
	///  Auto-generated class, do not modify!
	/// </summary>
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "1.0.0.0")]
	public partial class Resource {
		static Resource() {
			global::Android.Runtime.ResourceIdManager.UpdateIdValues();
		}
		
		public static void UpdateIdValues() {
		}
		
		public partial class Array {
			
			// aapt resource value: 0x7f070000
			public const int prefsFormatsArray = 2131165184;
			
			// aapt resource value: 0x7f070001
			public const int prefsFormatsValues = 2131165185;
			
			static Array() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Array() {
			}
		}
		
		public partial class Attribute {
			
			static Attribute() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Attribute() {
			}
		}
		
		public partial class Color {
			
			// aapt resource value: 0x7f040001
			public const int black = 2130968577;
			
			// aapt resource value: 0x7f040003
			public const int grey = 2130968579;
			
			// aapt resource value: 0x7f040002
			public const int lightgrey = 2130968578;
			
			// aapt resource value: 0x7f040005
			public const int listseparator = 2130968581;
			
			// aapt resource value: 0x7f040006
			public const int semitrans = 2130968582;
			
			// aapt resource value: 0x7f040000
			public const int transparent = 2130968576;
			
			// aapt resource value: 0x7f040004
			public const int white = 2130968580;
			
			static Color() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Color() {
			}
		}
		
		public partial class Dimension {
			
			// aapt resource value: 0x7f060000
			public const int blank_text_size = 2131099648;
			
			// aapt resource value: 0x7f060001
			public const int title = 2131099649;
			
			static Dimension() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Dimension() {
			}
		}
		
		public partial class Drawable {
			
			// aapt resource value: 0x7f020000
			public const int airport = 2130837504;
			
			// aapt resource value: 0x7f020001
			public const int airport_helo = 2130837505;
			
			// aapt resource value: 0x7f020002
			public const int airport_seaplane = 2130837506;
			
			// aapt resource value: 0x7f02003a
			public const int airway = 2130837562;
			
			// aapt resource value: 0x7f02003b
			public const int arrival_procedure = 2130837563;
			
			// aapt resource value: 0x7f02003c
			public const int aviationstar = 2130837564;
			
			// aapt resource value: 0x7f020003
			public const int back48x48 = 2130837507;
			
			// aapt resource value: 0x7f020004
			public const int backrepeat = 2130837508;
			
			// aapt resource value: 0x7f02003d
			public const int bluearrow = 2130837565;
			
			// aapt resource value: 0x7f02003e
			public const int bluebullet = 2130837566;
			
			// aapt resource value: 0x7f02003f
			public const int bluediamond = 2130837567;
			
			// aapt resource value: 0x7f020005
			public const int btnaptsearch = 2130837509;
			
			// aapt resource value: 0x7f020006
			public const int btncharts = 2130837510;
			
			// aapt resource value: 0x7f020007
			public const int btnclear = 2130837511;
			
			// aapt resource value: 0x7f020008
			public const int btnhelp = 2130837512;
			
			// aapt resource value: 0x7f020009
			public const int btnmap = 2130837513;
			
			// aapt resource value: 0x7f02000a
			public const int btnnavaids = 2130837514;
			
			// aapt resource value: 0x7f02000b
			public const int btnnew = 2130837515;
			
			// aapt resource value: 0x7f02000c
			public const int btnplans = 2130837516;
			
			// aapt resource value: 0x7f02000d
			public const int btnpreferences = 2130837517;
			
			// aapt resource value: 0x7f02000e
			public const int btnprofile = 2130837518;
			
			// aapt resource value: 0x7f02000f
			public const int btnreload = 2130837519;
			
			// aapt resource value: 0x7f020010
			public const int btnsave = 2130837520;
			
			// aapt resource value: 0x7f020011
			public const int btntoggle = 2130837521;
			
			// aapt resource value: 0x7f020012
			public const int btntoggle2 = 2130837522;
			
			// aapt resource value: 0x7f020013
			public const int btnwaypoints = 2130837523;
			
			// aapt resource value: 0x7f020014
			public const int btnweather = 2130837524;
			
			// aapt resource value: 0x7f020015
			public const int btnzoomin = 2130837525;
			
			// aapt resource value: 0x7f020016
			public const int btnzoomout = 2130837526;
			
			// aapt resource value: 0x7f020017
			public const int clearchart = 2130837527;
			
			// aapt resource value: 0x7f020018
			public const int dlgback = 2130837528;
			
			// aapt resource value: 0x7f020019
			public const int dlgdelete = 2130837529;
			
			// aapt resource value: 0x7f02001a
			public const int dlgrefresh = 2130837530;
			
			// aapt resource value: 0x7f02001b
			public const int dlgsave = 2130837531;
			
			// aapt resource value: 0x7f02001c
			public const int dlgsearch = 2130837532;
			
			// aapt resource value: 0x7f02001d
			public const int dlgwaypoints = 2130837533;
			
			// aapt resource value: 0x7f02001e
			public const int fix = 2130837534;
			
			// aapt resource value: 0x7f020040
			public const int gaugeicon = 2130837568;
			
			// aapt resource value: 0x7f020041
			public const int geopolass = 2130837569;
			
			// aapt resource value: 0x7f020042
			public const int greenbullet = 2130837570;
			
			// aapt resource value: 0x7f020043
			public const int helipad = 2130837571;
			
			// aapt resource value: 0x7f020044
			public const int ic_clipboard_holo_light = 2130837572;
			
			// aapt resource value: 0x7f020045
			public const int ic_clipboard_holo_right = 2130837573;
			
			// aapt resource value: 0x7f020046
			public const int ic_dialog_alert_hand = 2130837574;
			
			// aapt resource value: 0x7f020047
			public const int ic_dialog_alert_info = 2130837575;
			
			// aapt resource value: 0x7f020048
			public const int ic_dialog_alert_map = 2130837576;
			
			// aapt resource value: 0x7f020049
			public const int ic_dialog_alert_question = 2130837577;
			
			// aapt resource value: 0x7f02004a
			public const int ic_dialog_alert_warning = 2130837578;
			
			// aapt resource value: 0x7f02004b
			public const int icao = 2130837579;
			
			// aapt resource value: 0x7f02004c
			public const int icaowld = 2130837580;
			
			// aapt resource value: 0x7f02001f
			public const int icon = 2130837535;
			
			// aapt resource value: 0x7f02004d
			public const int invalid_waypoint = 2130837581;
			
			// aapt resource value: 0x7f02004e
			public const int jeppgeopiceurope = 2130837582;
			
			// aapt resource value: 0x7f02004f
			public const int jeppgeopicus = 2130837583;
			
			// aapt resource value: 0x7f020050
			public const int lightbulb = 2130837584;
			
			// aapt resource value: 0x7f020020
			public const int maptype_ak_wac = 2130837536;
			
			// aapt resource value: 0x7f020021
			public const int maptype_clean_lines = 2130837537;
			
			// aapt resource value: 0x7f020022
			public const int maptype_cloud_made = 2130837538;
			
			// aapt resource value: 0x7f020023
			public const int maptype_cuba_wac = 2130837539;
			
			// aapt resource value: 0x7f020024
			public const int maptype_esri_sat = 2130837540;
			
			// aapt resource value: 0x7f020025
			public const int maptype_fluoro_blue = 2130837541;
			
			// aapt resource value: 0x7f020026
			public const int maptype_google_clone = 2130837542;
			
			// aapt resource value: 0x7f020027
			public const int maptype_grey_lines = 2130837543;
			
			// aapt resource value: 0x7f020028
			public const int maptype_min_detail = 2130837544;
			
			// aapt resource value: 0x7f020029
			public const int maptype_night_vision = 2130837545;
			
			// aapt resource value: 0x7f02002a
			public const int maptype_nz_aero = 2130837546;
			
			// aapt resource value: 0x7f02002b
			public const int maptype_onc = 2130837547;
			
			// aapt resource value: 0x7f02002c
			public const int maptype_pale_blue = 2130837548;
			
			// aapt resource value: 0x7f02002d
			public const int maptype_pale_green = 2130837549;
			
			// aapt resource value: 0x7f02002e
			public const int maptype_radar_scope = 2130837550;
			
			// aapt resource value: 0x7f02002f
			public const int maptype_us_erh = 2130837551;
			
			// aapt resource value: 0x7f020030
			public const int maptype_us_erl = 2130837552;
			
			// aapt resource value: 0x7f020031
			public const int maptype_us_heli = 2130837553;
			
			// aapt resource value: 0x7f020032
			public const int maptype_us_sec = 2130837554;
			
			// aapt resource value: 0x7f020033
			public const int maptype_us_tac = 2130837555;
			
			// aapt resource value: 0x7f020034
			public const int maptype_us_wac = 2130837556;
			
			// aapt resource value: 0x7f020035
			public const int maptype_world_shaded = 2130837557;
			
			// aapt resource value: 0x7f020036
			public const int ndb = 2130837558;
			
			// aapt resource value: 0x7f020051
			public const int orangebullet = 2130837585;
			
			// aapt resource value: 0x7f020052
			public const int sid = 2130837586;
			
			// aapt resource value: 0x7f020037
			public const int splash = 2130837559;
			
			// aapt resource value: 0x7f020038
			public const int star = 2130837560;
			
			// aapt resource value: 0x7f020053
			public const int terrain = 2130837587;
			
			// aapt resource value: 0x7f020054
			public const int user_waypoint = 2130837588;
			
			// aapt resource value: 0x7f020055
			public const int vfrsec = 2130837589;
			
			// aapt resource value: 0x7f020056
			public const int vfrsecw = 2130837590;
			
			// aapt resource value: 0x7f020057
			public const int vfrwac = 2130837591;
			
			// aapt resource value: 0x7f020039
			public const int vor = 2130837561;
			
			// aapt resource value: 0x7f020058
			public const int whitebullet = 2130837592;
			
			// aapt resource value: 0x7f020059
			public const int yellowbullet = 2130837593;
			
			static Drawable() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Drawable() {
			}
		}
		
		public partial class Id {
			
			// aapt resource value: 0x7f0a0041
			public const int airport_search = 2131361857;
			
			// aapt resource value: 0x7f0a003f
			public const int btnAltHundredMinus = 2131361855;
			
			// aapt resource value: 0x7f0a003e
			public const int btnAltHundredPlus = 2131361854;
			
			// aapt resource value: 0x7f0a003b
			public const int btnAltThousandMinus = 2131361851;
			
			// aapt resource value: 0x7f0a003c
			public const int btnAltThousandPlus = 2131361852;
			
			// aapt resource value: 0x7f0a001c
			public const int btnCharts = 2131361820;
			
			// aapt resource value: 0x7f0a0012
			public const int btnClear = 2131361810;
			
			// aapt resource value: 0x7f0a0018
			public const int btnHelp = 2131361816;
			
			// aapt resource value: 0x7f0a001d
			public const int btnMap = 2131361821;
			
			// aapt resource value: 0x7f0a001b
			public const int btnNavaids = 2131361819;
			
			// aapt resource value: 0x7f0a0010
			public const int btnNew = 2131361808;
			
			// aapt resource value: 0x7f0a001e
			public const int btnPlans = 2131361822;
			
			// aapt resource value: 0x7f0a0020
			public const int btnPreferences = 2131361824;
			
			// aapt resource value: 0x7f0a0014
			public const int btnProfile = 2131361812;
			
			// aapt resource value: 0x7f0a001f
			public const int btnReload = 2131361823;
			
			// aapt resource value: 0x7f0a0011
			public const int btnSave = 2131361809;
			
			// aapt resource value: 0x7f0a0015
			public const int btnToggleFindApt = 2131361813;
			
			// aapt resource value: 0x7f0a000f
			public const int btnToggleLeft = 2131361807;
			
			// aapt resource value: 0x7f0a0019
			public const int btnToggleRight = 2131361817;
			
			// aapt resource value: 0x7f0a0013
			public const int btnWaypoints = 2131361811;
			
			// aapt resource value: 0x7f0a001a
			public const int btnWeather = 2131361818;
			
			// aapt resource value: 0x7f0a0017
			public const int btnZoomIn = 2131361815;
			
			// aapt resource value: 0x7f0a0016
			public const int btnZoomOut = 2131361814;
			
			// aapt resource value: 0x7f0a0042
			public const int button_decrement100 = 2131361858;
			
			// aapt resource value: 0x7f0a0043
			public const int button_decrement1000 = 2131361859;
			
			// aapt resource value: 0x7f0a0044
			public const int button_increment100 = 2131361860;
			
			// aapt resource value: 0x7f0a0045
			public const int button_increment1000 = 2131361861;
			
			// aapt resource value: 0x7f0a0046
			public const int chartTypeDescription = 2131361862;
			
			// aapt resource value: 0x7f0a0047
			public const int chartTypeIconImage = 2131361863;
			
			// aapt resource value: 0x7f0a0048
			public const int chartTypeName = 2131361864;
			
			// aapt resource value: 0x7f0a0049
			public const int chartTypeUrl = 2131361865;
			
			// aapt resource value: 0x7f0a004a
			public const int chart_types = 2131361866;
			
			// aapt resource value: 0x7f0a004b
			public const int checkBox1 = 2131361867;
			
			// aapt resource value: 0x7f0a0003
			public const int chkFavourite = 2131361795;
			
			// aapt resource value: 0x7f0a004c
			public const int clear = 2131361868;
			
			// aapt resource value: 0x7f0a004d
			public const int displayname = 2131361869;
			
			// aapt resource value: 0x7f0a004e
			public const int editText1 = 2131361870;
			
			// aapt resource value: 0x7f0a004f
			public const int flightPlanName = 2131361871;
			
			// aapt resource value: 0x7f0a0050
			public const int flightPlanTypeSpinner = 2131361872;
			
			// aapt resource value: 0x7f0a0051
			public const int flightplan_delete = 2131361873;
			
			// aapt resource value: 0x7f0a0052
			public const int flightplan_save = 2131361874;
			
			// aapt resource value: 0x7f0a0053
			public const int flightplans = 2131361875;
			
			// aapt resource value: 0x7f0a0054
			public const int graph = 2131361876;
			
			// aapt resource value: 0x7f0a0055
			public const int heatmap = 2131361877;
			
			// aapt resource value: 0x7f0a0056
			public const int imageview = 2131361878;
			
			// aapt resource value: 0x7f0a0004
			public const int imgChartTypeIcon = 2131361796;
			
			// aapt resource value: 0x7f0a0008
			public const int imgFlightplanIcon = 2131361800;
			
			// aapt resource value: 0x7f0a0023
			public const int imgMapTypeIcon = 2131361827;
			
			// aapt resource value: 0x7f0a0021
			public const int imgProfileGraph = 2131361825;
			
			// aapt resource value: 0x7f0a002a
			public const int imgWaypointIcon = 2131361834;
			
			// aapt resource value: 0x7f0a000c
			public const int layoutMain = 2131361804;
			
			// aapt resource value: 0x7f0a0039
			public const int layoutWaypointsHeader = 2131361849;
			
			// aapt resource value: 0x7f0a0000
			public const int layout_root = 2131361792;
			
			// aapt resource value: 0x7f0a003a
			public const int lblCruiseAlt = 2131361850;
			
			// aapt resource value: 0x7f0a003d
			public const int lblCruiseAltValue = 2131361853;
			
			// aapt resource value: 0x7f0a0001
			public const int lblInstructions1 = 2131361793;
			
			// aapt resource value: 0x7f0a0040
			public const int lblWaypointsHeaderPadding = 2131361856;
			
			// aapt resource value: 0x7f0a0057
			public const int mapTypeSelectDetail = 2131361879;
			
			// aapt resource value: 0x7f0a0058
			public const int mapTypeSelectFilename = 2131361880;
			
			// aapt resource value: 0x7f0a0059
			public const int mapTypeSelectImage = 2131361881;
			
			// aapt resource value: 0x7f0a005a
			public const int mapTypeSelectTitle = 2131361882;
			
			// aapt resource value: 0x7f0a005b
			public const int mapTypeSelectType = 2131361883;
			
			// aapt resource value: 0x7f0a005c
			public const int map_types = 2131361884;
			
			// aapt resource value: 0x7f0a005d
			public const int maps = 2131361885;
			
			// aapt resource value: 0x7f0a005e
			public const int planTypeDescription = 2131361886;
			
			// aapt resource value: 0x7f0a005f
			public const int planTypeFilename = 2131361887;
			
			// aapt resource value: 0x7f0a0060
			public const int planTypeIconImage = 2131361888;
			
			// aapt resource value: 0x7f0a0061
			public const int planTypeName = 2131361889;
			
			// aapt resource value: 0x7f0a0062
			public const int preferences = 2131361890;
			
			// aapt resource value: 0x7f0a0063
			public const int profile = 2131361891;
			
			// aapt resource value: 0x7f0a0064
			public const int profileprogressbar = 2131361892;
			
			// aapt resource value: 0x7f0a0022
			public const int progressProfileGraph = 2131361826;
			
			// aapt resource value: 0x7f0a0065
			public const int radar = 2131361893;
			
			// aapt resource value: 0x7f0a0066
			public const int reload = 2131361894;
			
			// aapt resource value: 0x7f0a0067
			public const int settings = 2131361895;
			
			// aapt resource value: 0x7f0a0068
			public const int simbrief = 2131361896;
			
			// aapt resource value: 0x7f0a0028
			public const int spinnerFlightplans = 2131361832;
			
			// aapt resource value: 0x7f0a000e
			public const int textviewPlaceholder = 2131361806;
			
			// aapt resource value: 0x7f0a0069
			public const int textview_alt = 2131361897;
			
			// aapt resource value: 0x7f0a006a
			public const int textview_altitude = 2131361898;
			
			// aapt resource value: 0x7f0a006b
			public const int textview_description = 2131361899;
			
			// aapt resource value: 0x7f0a006c
			public const int textview_dist = 2131361900;
			
			// aapt resource value: 0x7f0a006d
			public const int textview_extra = 2131361901;
			
			// aapt resource value: 0x7f0a006e
			public const int textview_hdg = 2131361902;
			
			// aapt resource value: 0x7f0a006f
			public const int textview_lat = 2131361903;
			
			// aapt resource value: 0x7f0a0070
			public const int textview_lon = 2131361904;
			
			// aapt resource value: 0x7f0a0071
			public const int textview_name = 2131361905;
			
			// aapt resource value: 0x7f0a0072
			public const int textview_placeholder = 2131361906;
			
			// aapt resource value: 0x7f0a0073
			public const int toggle_navaids = 2131361907;
			
			// aapt resource value: 0x7f0a0074
			public const int toggle_weather = 2131361908;
			
			// aapt resource value: 0x7f0a0006
			public const int txtChartTypeDescription = 2131361798;
			
			// aapt resource value: 0x7f0a0005
			public const int txtChartTypeHeader = 2131361797;
			
			// aapt resource value: 0x7f0a0007
			public const int txtChartTypeJavascript = 2131361799;
			
			// aapt resource value: 0x7f0a0029
			public const int txtFlightplan = 2131361833;
			
			// aapt resource value: 0x7f0a000b
			public const int txtFlightplanFilename = 2131361803;
			
			// aapt resource value: 0x7f0a0009
			public const int txtFlightplanHeader = 2131361801;
			
			// aapt resource value: 0x7f0a0002
			public const int txtIcao = 2131361794;
			
			// aapt resource value: 0x7f0a000a
			public const int txtMapFlightplanDescription = 2131361802;
			
			// aapt resource value: 0x7f0a0025
			public const int txtMapTypeDescription = 2131361829;
			
			// aapt resource value: 0x7f0a0024
			public const int txtMapTypeHeader = 2131361828;
			
			// aapt resource value: 0x7f0a0027
			public const int txtMapTypeId = 2131361831;
			
			// aapt resource value: 0x7f0a0026
			public const int txtMapTypeJavascript = 2131361830;
			
			// aapt resource value: 0x7f0a0038
			public const int txtWaypoinHidden = 2131361848;
			
			// aapt resource value: 0x7f0a002c
			public const int txtWaypointDescription = 2131361836;
			
			// aapt resource value: 0x7f0a0030
			public const int txtWaypointDistance = 2131361840;
			
			// aapt resource value: 0x7f0a002f
			public const int txtWaypointDistanceHeader = 2131361839;
			
			// aapt resource value: 0x7f0a0037
			public const int txtWaypointExtraInfo = 2131361847;
			
			// aapt resource value: 0x7f0a0034
			public const int txtWaypointHeading = 2131361844;
			
			// aapt resource value: 0x7f0a0033
			public const int txtWaypointHeadingHeader = 2131361843;
			
			// aapt resource value: 0x7f0a002e
			public const int txtWaypointLat = 2131361838;
			
			// aapt resource value: 0x7f0a002d
			public const int txtWaypointLatHeader = 2131361837;
			
			// aapt resource value: 0x7f0a0032
			public const int txtWaypointLon = 2131361842;
			
			// aapt resource value: 0x7f0a0031
			public const int txtWaypointLonHeader = 2131361841;
			
			// aapt resource value: 0x7f0a002b
			public const int txtWaypointName = 2131361835;
			
			// aapt resource value: 0x7f0a0036
			public const int txtWaypointTerrAlt = 2131361846;
			
			// aapt resource value: 0x7f0a0035
			public const int txtWaypointTerrAltHeader = 2131361845;
			
			// aapt resource value: 0x7f0a0075
			public const int waypoints = 2131361909;
			
			// aapt resource value: 0x7f0a000d
			public const int webviewPlaceholder = 2131361805;
			
			// aapt resource value: 0x7f0a0076
			public const int webview_placeholder = 2131361910;
			
			static Id() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Id() {
			}
		}
		
		public partial class Integer {
			
			// aapt resource value: 0x7f090018
			public const int GuiJSONNavAidRequestTimeout = 2131296280;
			
			// aapt resource value: 0x7f090019
			public const int GuiMapTypeGeoPolHigh = 2131296281;
			
			// aapt resource value: 0x7f09001a
			public const int GuiMapTypeGeoPolHighLow = 2131296282;
			
			// aapt resource value: 0x7f09001b
			public const int GuiMapTypeGeoPolLow = 2131296283;
			
			// aapt resource value: 0x7f09001c
			public const int GuiMapTypeHiResVFRSecE = 2131296284;
			
			// aapt resource value: 0x7f09001d
			public const int GuiMapTypeHiResVFRSecW = 2131296285;
			
			// aapt resource value: 0x7f09001e
			public const int GuiMapTypeHiResWACMap = 2131296286;
			
			// aapt resource value: 0x7f09001f
			public const int GuiMapTypeJeppGeoEurope = 2131296287;
			
			// aapt resource value: 0x7f090020
			public const int GuiMapTypeJeppGeoUS = 2131296288;
			
			// aapt resource value: 0x7f090021
			public const int GuiMapTypeJeppTopoUSA = 2131296289;
			
			// aapt resource value: 0x7f090022
			public const int GuiMapTypeLoResICAOProg = 2131296290;
			
			// aapt resource value: 0x7f090023
			public const int GuiMapTypeLoResICAOWorld = 2131296291;
			
			// aapt resource value: 0x7f090024
			public const int GuiMapTypeLoResSectE = 2131296292;
			
			// aapt resource value: 0x7f090025
			public const int GuiMapTypeLoResSectW = 2131296293;
			
			// aapt resource value: 0x7f090026
			public const int GuiMapTypeLoResWACMap = 2131296294;
			
			// aapt resource value: 0x7f090027
			public const int GuiMapTypeWorld = 2131296295;
			
			// aapt resource value: 0x7f090028
			public const int GuiPlanKeyEnabled = 2131296296;
			
			// aapt resource value: 0x7f090029
			public const int GuiPlanKeyRouteFlightPlan = 2131296297;
			
			// aapt resource value: 0x7f09002a
			public const int HttpRequestReadWriteTimeoutMs = 2131296298;
			
			// aapt resource value: 0x7f09002b
			public const int NullPlanTypeKey = 2131296299;
			
			// aapt resource value: 0x7f09002c
			public const int alpha_level = 2131296300;
			
			// aapt resource value: 0x7f090007
			public const int flightplan_type_enabled = 2131296263;
			
			// aapt resource value: 0x7f090006
			public const int flightplan_type_unknown = 2131296262;
			
			// aapt resource value: 0x7f09002d
			public const int http_gettimeout = 2131296301;
			
			// aapt resource value: 0x7f090001
			public const int http_timeout = 2131296257;
			
			// aapt resource value: 0x7f090005
			public const int listwaypoints_activity_result = 2131296261;
			
			// aapt resource value: 0x7f090004
			public const int loadflightplan_activity_result = 2131296260;
			
			// aapt resource value: 0x7f090010
			public const int maptype_cleanlines_id = 2131296272;
			
			// aapt resource value: 0x7f090017
			public const int maptype_esrihybrid_id = 2131296279;
			
			// aapt resource value: 0x7f090016
			public const int maptype_esrisat_id = 2131296278;
			
			// aapt resource value: 0x7f090012
			public const int maptype_fluoroblue_id = 2131296274;
			
			// aapt resource value: 0x7f090008
			public const int maptype_googleclone_id = 2131296264;
			
			// aapt resource value: 0x7f090011
			public const int maptype_greylines_id = 2131296273;
			
			// aapt resource value: 0x7f090014
			public const int maptype_mapquest_id = 2131296276;
			
			// aapt resource value: 0x7f09000f
			public const int maptype_minimal_id = 2131296271;
			
			// aapt resource value: 0x7f09000c
			public const int maptype_night_id = 2131296268;
			
			// aapt resource value: 0x7f09000a
			public const int maptype_olddefault_id = 2131296266;
			
			// aapt resource value: 0x7f090009
			public const int maptype_olddefault_idx = 2131296265;
			
			// aapt resource value: 0x7f09000e
			public const int maptype_paleblue_id = 2131296270;
			
			// aapt resource value: 0x7f09000b
			public const int maptype_pastelgreen_id = 2131296267;
			
			// aapt resource value: 0x7f09000d
			public const int maptype_radar_id = 2131296269;
			
			// aapt resource value: 0x7f090013
			public const int maptype_shadedterrain_id = 2131296275;
			
			// aapt resource value: 0x7f090015
			public const int maptype_worldhybrid_id = 2131296277;
			
			// aapt resource value: 0x7f090002
			public const int navaids_activity_result = 2131296258;
			
			// aapt resource value: 0x7f09002e
			public const int requestCode_Flightplans = 2131296302;
			
			// aapt resource value: 0x7f09002f
			public const int requestCode_Navaids = 2131296303;
			
			// aapt resource value: 0x7f090030
			public const int requestCode_Waypoints = 2131296304;
			
			// aapt resource value: 0x7f090031
			public const int requestCode_Weather = 2131296305;
			
			// aapt resource value: 0x7f090000
			public const int toggle_buttons_transparency = 2131296256;
			
			// aapt resource value: 0x7f090003
			public const int weather_activity_result = 2131296259;
			
			static Integer() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Integer() {
			}
		}
		
		public partial class Layout {
			
			// aapt resource value: 0x7f030000
			public const int AirportSearch = 2130903040;
			
			// aapt resource value: 0x7f030001
			public const int ChartTypes = 2130903041;
			
			// aapt resource value: 0x7f030002
			public const int Flightplans = 2130903042;
			
			// aapt resource value: 0x7f030003
			public const int Main = 2130903043;
			
			// aapt resource value: 0x7f03000b
			public const int MapTypeSelectRow = 2130903051;
			
			// aapt resource value: 0x7f030004
			public const int MapTypes = 2130903044;
			
			// aapt resource value: 0x7f030005
			public const int Navaids = 2130903045;
			
			// aapt resource value: 0x7f030006
			public const int Preferences = 2130903046;
			
			// aapt resource value: 0x7f030007
			public const int SaveFlightplan = 2130903047;
			
			// aapt resource value: 0x7f030008
			public const int Waypoints = 2130903048;
			
			// aapt resource value: 0x7f030009
			public const int WaypointsHeader = 2130903049;
			
			// aapt resource value: 0x7f03000a
			public const int Weather = 2130903050;
			
			// aapt resource value: 0x7f03000c
			public const int charttype = 2130903052;
			
			// aapt resource value: 0x7f03000d
			public const int dialog_airport_search = 2130903053;
			
			// aapt resource value: 0x7f03000e
			public const int dialog_flightplan_save = 2130903054;
			
			// aapt resource value: 0x7f03000f
			public const int flightplan_listview = 2130903055;
			
			// aapt resource value: 0x7f030010
			public const int vatsimweather = 2130903056;
			
			static Layout() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Layout() {
			}
		}
		
		public partial class String {
			
			// aapt resource value: 0x7f080000
			public const int ApplicationName = 2131230720;
			
			// aapt resource value: 0x7f08014d
			public const int CommandDeleteWaypoint = 2131231053;
			
			// aapt resource value: 0x7f08014e
			public const int CommandHideWeather = 2131231054;
			
			// aapt resource value: 0x7f08014f
			public const int CommandShowStormAlert = 2131231055;
			
			// aapt resource value: 0x7f080150
			public const int CommandShowTemperature = 2131231056;
			
			// aapt resource value: 0x7f080151
			public const int CommandShowVatsimBooking = 2131231057;
			
			// aapt resource value: 0x7f080152
			public const int CommandShowWeatherRadar = 2131231058;
			
			// aapt resource value: 0x7f080153
			public const int CommandShowWeatherVis = 2131231059;
			
			// aapt resource value: 0x7f080154
			public const int CommandShowWindAltMetar = 2131231060;
			
			// aapt resource value: 0x7f080155
			public const int DownloadFlightplanCheckFormat = 2131231061;
			
			// aapt resource value: 0x7f080156
			public const int DownloadFlightplanCreateFolder = 2131231062;
			
			// aapt resource value: 0x7f080157
			public const int DownloadFlightplanFail = 2131231063;
			
			// aapt resource value: 0x7f080158
			public const int DownloadFlightplanFinished = 2131231064;
			
			// aapt resource value: 0x7f080159
			public const int DualMap = 2131231065;
			
			// aapt resource value: 0x7f08015a
			public const int FileTypeAirport = 2131231066;
			
			// aapt resource value: 0x7f08015b
			public const int HttpContentType = 2131231067;
			
			// aapt resource value: 0x7f08015c
			public const int HttpPost = 2131231068;
			
			// aapt resource value: 0x7f08015d
			public const int HttpPostMethod = 2131231069;
			
			// aapt resource value: 0x7f08015e
			public const int JSHideRouteCities = 2131231070;
			
			// aapt resource value: 0x7f08015f
			public const int JSSetMapTypeFile = 2131231071;
			
			// aapt resource value: 0x7f080160
			public const int JSShowRouteAirway = 2131231072;
			
			// aapt resource value: 0x7f080161
			public const int JSShowRouteCities = 2131231073;
			
			// aapt resource value: 0x7f080162
			public const int JSShowRouteFIR = 2131231074;
			
			// aapt resource value: 0x7f080163
			public const int JSShowRouteNDB = 2131231075;
			
			// aapt resource value: 0x7f080164
			public const int JSShowRouteVOR = 2131231076;
			
			// aapt resource value: 0x7f080165
			public const int JSShowRouteWPT = 2131231077;
			
			// aapt resource value: 0x7f080166
			public const int MapType = 2131231078;
			
			// aapt resource value: 0x7f080167
			public const int MapTypesGeoPolHigh = 2131231079;
			
			// aapt resource value: 0x7f080168
			public const int MapTypesGeoPolHighDetail = 2131231080;
			
			// aapt resource value: 0x7f080169
			public const int MapTypesGeoPolHighFilename = 2131231081;
			
			// aapt resource value: 0x7f08016a
			public const int MapTypesGeoPolHighLow = 2131231082;
			
			// aapt resource value: 0x7f08016b
			public const int MapTypesGeoPolHighLowDetail = 2131231083;
			
			// aapt resource value: 0x7f08016c
			public const int MapTypesGeoPolHighLowFilename = 2131231084;
			
			// aapt resource value: 0x7f08016d
			public const int MapTypesGeoPolLow = 2131231085;
			
			// aapt resource value: 0x7f08016e
			public const int MapTypesGeoPolLowDetail = 2131231086;
			
			// aapt resource value: 0x7f08016f
			public const int MapTypesGeoPolLowFilename = 2131231087;
			
			// aapt resource value: 0x7f080170
			public const int MapTypesHiResVFRSecE = 2131231088;
			
			// aapt resource value: 0x7f080171
			public const int MapTypesHiResVFRSecEDetail = 2131231089;
			
			// aapt resource value: 0x7f080172
			public const int MapTypesHiResVFRSecEFilename = 2131231090;
			
			// aapt resource value: 0x7f080173
			public const int MapTypesHiResVFRSecW = 2131231091;
			
			// aapt resource value: 0x7f080174
			public const int MapTypesHiResVFRSecWDetail = 2131231092;
			
			// aapt resource value: 0x7f080175
			public const int MapTypesHiResVFRSecWFilename = 2131231093;
			
			// aapt resource value: 0x7f080176
			public const int MapTypesHiResWACMap = 2131231094;
			
			// aapt resource value: 0x7f080177
			public const int MapTypesHiResWACMapDetail = 2131231095;
			
			// aapt resource value: 0x7f080178
			public const int MapTypesHiResWACMapFilename = 2131231096;
			
			// aapt resource value: 0x7f080179
			public const int MapTypesJeppGeoEurope = 2131231097;
			
			// aapt resource value: 0x7f08017a
			public const int MapTypesJeppGeoEuropeDetail = 2131231098;
			
			// aapt resource value: 0x7f08017b
			public const int MapTypesJeppGeoEuropeFilename = 2131231099;
			
			// aapt resource value: 0x7f08017c
			public const int MapTypesJeppGeoUS = 2131231100;
			
			// aapt resource value: 0x7f08017d
			public const int MapTypesJeppGeoUSDetail = 2131231101;
			
			// aapt resource value: 0x7f08017e
			public const int MapTypesJeppGeoUSFilename = 2131231102;
			
			// aapt resource value: 0x7f08017f
			public const int MapTypesJeppTopoUSA = 2131231103;
			
			// aapt resource value: 0x7f080180
			public const int MapTypesJeppTopoUSADetail = 2131231104;
			
			// aapt resource value: 0x7f080181
			public const int MapTypesJeppTopoUSAFilename = 2131231105;
			
			// aapt resource value: 0x7f080182
			public const int MapTypesLoResICAOProg = 2131231106;
			
			// aapt resource value: 0x7f080183
			public const int MapTypesLoResICAOProgDetail = 2131231107;
			
			// aapt resource value: 0x7f080184
			public const int MapTypesLoResICAOProgFilename = 2131231108;
			
			// aapt resource value: 0x7f080185
			public const int MapTypesLoResICAOWorld = 2131231109;
			
			// aapt resource value: 0x7f080186
			public const int MapTypesLoResICAOWorldDetail = 2131231110;
			
			// aapt resource value: 0x7f080187
			public const int MapTypesLoResICAOWorldFilename = 2131231111;
			
			// aapt resource value: 0x7f080188
			public const int MapTypesLoResSectE = 2131231112;
			
			// aapt resource value: 0x7f080189
			public const int MapTypesLoResSectEDetail = 2131231113;
			
			// aapt resource value: 0x7f08018a
			public const int MapTypesLoResSectEFilename = 2131231114;
			
			// aapt resource value: 0x7f08018b
			public const int MapTypesLoResSectW = 2131231115;
			
			// aapt resource value: 0x7f08018c
			public const int MapTypesLoResSectWDetail = 2131231116;
			
			// aapt resource value: 0x7f08018d
			public const int MapTypesLoResSectWFilename = 2131231117;
			
			// aapt resource value: 0x7f08018e
			public const int MapTypesLoResWACMap = 2131231118;
			
			// aapt resource value: 0x7f08018f
			public const int MapTypesLoResWACMapDetail = 2131231119;
			
			// aapt resource value: 0x7f080190
			public const int MapTypesLoResWACMapFilename = 2131231120;
			
			// aapt resource value: 0x7f080191
			public const int MapTypesWorld = 2131231121;
			
			// aapt resource value: 0x7f080192
			public const int MapTypesWorldDetail = 2131231122;
			
			// aapt resource value: 0x7f080193
			public const int MapTypesWorldFilename = 2131231123;
			
			// aapt resource value: 0x7f080194
			public const int MenuItemName_HideAll = 2131231124;
			
			// aapt resource value: 0x7f080195
			public const int MenuItemName_StormAlert = 2131231125;
			
			// aapt resource value: 0x7f080196
			public const int MenuItemName_Temperature = 2131231126;
			
			// aapt resource value: 0x7f080197
			public const int MenuItemName_VatsimBooking = 2131231127;
			
			// aapt resource value: 0x7f080198
			public const int MenuItemName_WeatherRadar = 2131231128;
			
			// aapt resource value: 0x7f080199
			public const int MenuItemName_WeatherVis = 2131231129;
			
			// aapt resource value: 0x7f08019a
			public const int MenuItemName_WindAltMetar = 2131231130;
			
			// aapt resource value: 0x7f08019b
			public const int MenuItemWeatherOff = 2131231131;
			
			// aapt resource value: 0x7f08019c
			public const int NavaidsCities = 2131231132;
			
			// aapt resource value: 0x7f08019d
			public const int NavaidsFIR = 2131231133;
			
			// aapt resource value: 0x7f08019e
			public const int NavaidsHideAll = 2131231134;
			
			// aapt resource value: 0x7f08019f
			public const int NavaidsNDB = 2131231135;
			
			// aapt resource value: 0x7f0801a0
			public const int NavaidsRoutes = 2131231136;
			
			// aapt resource value: 0x7f0801a1
			public const int NavaidsShowAll = 2131231137;
			
			// aapt resource value: 0x7f0801a2
			public const int NavaidsVOR = 2131231138;
			
			// aapt resource value: 0x7f0801a3
			public const int NavaidsWPT = 2131231139;
			
			// aapt resource value: 0x7f0801a4
			public const int PayloadPostFlightplan1 = 2131231140;
			
			// aapt resource value: 0x7f0801a5
			public const int PlanIconPngFilenameSuffix = 2131231141;
			
			// aapt resource value: 0x7f0801a6
			public const int PlanIconPngRequest = 2131231142;
			
			// aapt resource value: 0x7f0801a7
			public const int PrefKeyWaypointAltitude = 2131231143;
			
			// aapt resource value: 0x7f0801a8
			public const int PrefStatePlanTypeSpinner = 2131231144;
			
			// aapt resource value: 0x7f0801a9
			public const int RefreshPlanWaypoint = 2131231145;
			
			// aapt resource value: 0x7f0801aa
			public const int RefreshPlankeySort = 2131231146;
			
			// aapt resource value: 0x7f0801ab
			public const int TextCancel = 2131231147;
			
			// aapt resource value: 0x7f0801ac
			public const int TextNone = 2131231148;
			
			// aapt resource value: 0x7f0801ad
			public const int TextOk = 2131231149;
			
			// aapt resource value: 0x7f0801ae
			public const int TextOtOtDelete = 2131231150;
			
			// aapt resource value: 0x7f0801af
			public const int TextOtOtDeleteWaypoint = 2131231151;
			
			// aapt resource value: 0x7f0801b0
			public const int UnknownFlightPlanTypeDesc = 2131231152;
			
			// aapt resource value: 0x7f0801b1
			public const int ValleTixKeyWaypointHeightsUrl = 2131231153;
			
			// aapt resource value: 0x7f08003c
			public const int airport_search_favourite = 2131230780;
			
			// aapt resource value: 0x7f08003b
			public const int airport_search_instructions = 2131230779;
			
			// aapt resource value: 0x7f08003a
			public const int airport_search_title = 2131230778;
			
			// aapt resource value: 0x7f08001f
			public const int aptfind_android = 2131230751;
			
			// aapt resource value: 0x7f08001d
			public const int aptfind_hide = 2131230749;
			
			// aapt resource value: 0x7f08001c
			public const int aptfind_show = 2131230748;
			
			// aapt resource value: 0x7f08001e
			public const int aptfind_toggle = 2131230750;
			
			// aapt resource value: 0x7f08003f
			public const int areyousure = 2131230783;
			
			// aapt resource value: 0x7f080032
			public const int cancel = 2131230770;
			
			// aapt resource value: 0x7f0801b2
			public const int chart_desc_AKSEC = 2131231154;
			
			// aapt resource value: 0x7f0801b3
			public const int chart_desc_AKWAC = 2131231155;
			
			// aapt resource value: 0x7f0801b4
			public const int chart_desc_AUONC = 2131231156;
			
			// aapt resource value: 0x7f0801b5
			public const int chart_desc_CAONC = 2131231157;
			
			// aapt resource value: 0x7f0801b6
			public const int chart_desc_CUWAC = 2131231158;
			
			// aapt resource value: 0x7f0801b7
			public const int chart_desc_EUONC = 2131231159;
			
			// aapt resource value: 0x7f0801b8
			public const int chart_desc_NZAero = 2131231160;
			
			// aapt resource value: 0x7f0801b9
			public const int chart_desc_SAONC = 2131231161;
			
			// aapt resource value: 0x7f0801ba
			public const int chart_desc_SkyVector = 2131231162;
			
			// aapt resource value: 0x7f0801bb
			public const int chart_desc_USERH = 2131231163;
			
			// aapt resource value: 0x7f0801bc
			public const int chart_desc_USERL = 2131231164;
			
			// aapt resource value: 0x7f0801bd
			public const int chart_desc_USHeli = 2131231165;
			
			// aapt resource value: 0x7f0801be
			public const int chart_desc_USSEC = 2131231166;
			
			// aapt resource value: 0x7f0801bf
			public const int chart_desc_USTAC = 2131231167;
			
			// aapt resource value: 0x7f0801c0
			public const int chart_desc_USWAC = 2131231168;
			
			// aapt resource value: 0x7f0801c1
			public const int chart_name_AKSEC = 2131231169;
			
			// aapt resource value: 0x7f0801c2
			public const int chart_name_AKWAC = 2131231170;
			
			// aapt resource value: 0x7f0801c3
			public const int chart_name_AUONC = 2131231171;
			
			// aapt resource value: 0x7f0801c4
			public const int chart_name_CAONC = 2131231172;
			
			// aapt resource value: 0x7f0801c5
			public const int chart_name_CUWAC = 2131231173;
			
			// aapt resource value: 0x7f0801c6
			public const int chart_name_EUONC = 2131231174;
			
			// aapt resource value: 0x7f0801c7
			public const int chart_name_NZAero = 2131231175;
			
			// aapt resource value: 0x7f0801c8
			public const int chart_name_SAONC = 2131231176;
			
			// aapt resource value: 0x7f0801c9
			public const int chart_name_SkyVector = 2131231177;
			
			// aapt resource value: 0x7f0801ca
			public const int chart_name_USERH = 2131231178;
			
			// aapt resource value: 0x7f0801cb
			public const int chart_name_USERL = 2131231179;
			
			// aapt resource value: 0x7f0801cc
			public const int chart_name_USHeli = 2131231180;
			
			// aapt resource value: 0x7f0801cd
			public const int chart_name_USSEC = 2131231181;
			
			// aapt resource value: 0x7f0801ce
			public const int chart_name_USTAC = 2131231182;
			
			// aapt resource value: 0x7f0801cf
			public const int chart_name_USWAC = 2131231183;
			
			// aapt resource value: 0x7f0801d0
			public const int chart_url_AKSEC = 2131231184;
			
			// aapt resource value: 0x7f0801d1
			public const int chart_url_AKWAC = 2131231185;
			
			// aapt resource value: 0x7f0801d2
			public const int chart_url_AUONC = 2131231186;
			
			// aapt resource value: 0x7f0801d3
			public const int chart_url_CAONC = 2131231187;
			
			// aapt resource value: 0x7f0801d4
			public const int chart_url_CUWAC = 2131231188;
			
			// aapt resource value: 0x7f0801d5
			public const int chart_url_EUONC = 2131231189;
			
			// aapt resource value: 0x7f0801d6
			public const int chart_url_NZAero = 2131231190;
			
			// aapt resource value: 0x7f0801d7
			public const int chart_url_SAONC = 2131231191;
			
			// aapt resource value: 0x7f0801d8
			public const int chart_url_SkyVector = 2131231192;
			
			// aapt resource value: 0x7f0801d9
			public const int chart_url_USERH = 2131231193;
			
			// aapt resource value: 0x7f0801da
			public const int chart_url_USERL = 2131231194;
			
			// aapt resource value: 0x7f0801db
			public const int chart_url_USHeli = 2131231195;
			
			// aapt resource value: 0x7f0801dc
			public const int chart_url_USSEC = 2131231196;
			
			// aapt resource value: 0x7f0801dd
			public const int chart_url_USTAC = 2131231197;
			
			// aapt resource value: 0x7f0801de
			public const int chart_url_USWAC = 2131231198;
			
			// aapt resource value: 0x7f0800c6
			public const int charttype_aksec1 = 2131230918;
			
			// aapt resource value: 0x7f0800c7
			public const int charttype_aksec2 = 2131230919;
			
			// aapt resource value: 0x7f0800c8
			public const int charttype_aksec_js = 2131230920;
			
			// aapt resource value: 0x7f0800c3
			public const int charttype_akwac1 = 2131230915;
			
			// aapt resource value: 0x7f0800c4
			public const int charttype_akwac2 = 2131230916;
			
			// aapt resource value: 0x7f0800c5
			public const int charttype_akwac_js = 2131230917;
			
			// aapt resource value: 0x7f0800cf
			public const int charttype_auonc1 = 2131230927;
			
			// aapt resource value: 0x7f0800d0
			public const int charttype_auonc2 = 2131230928;
			
			// aapt resource value: 0x7f0800d1
			public const int charttype_auonc_js = 2131230929;
			
			// aapt resource value: 0x7f0800d8
			public const int charttype_caonc1 = 2131230936;
			
			// aapt resource value: 0x7f0800d9
			public const int charttype_caonc2 = 2131230937;
			
			// aapt resource value: 0x7f0800da
			public const int charttype_caonc_js = 2131230938;
			
			// aapt resource value: 0x7f0800ae
			public const int charttype_clear1 = 2131230894;
			
			// aapt resource value: 0x7f0800af
			public const int charttype_clear2 = 2131230895;
			
			// aapt resource value: 0x7f0800b0
			public const int charttype_clear_js = 2131230896;
			
			// aapt resource value: 0x7f0800c9
			public const int charttype_cuwac1 = 2131230921;
			
			// aapt resource value: 0x7f0800ca
			public const int charttype_cuwac2 = 2131230922;
			
			// aapt resource value: 0x7f0800cb
			public const int charttype_cuwac_js = 2131230923;
			
			// aapt resource value: 0x7f0800d5
			public const int charttype_euonc1 = 2131230933;
			
			// aapt resource value: 0x7f0800d6
			public const int charttype_euonc2 = 2131230934;
			
			// aapt resource value: 0x7f0800d7
			public const int charttype_euonc_js = 2131230935;
			
			// aapt resource value: 0x7f0800cc
			public const int charttype_nzaero1 = 2131230924;
			
			// aapt resource value: 0x7f0800cd
			public const int charttype_nzaero2 = 2131230925;
			
			// aapt resource value: 0x7f0800ce
			public const int charttype_nzaero_js = 2131230926;
			
			// aapt resource value: 0x7f0800d2
			public const int charttype_saonc1 = 2131230930;
			
			// aapt resource value: 0x7f0800d3
			public const int charttype_saonc2 = 2131230931;
			
			// aapt resource value: 0x7f0800d4
			public const int charttype_saonc_js = 2131230932;
			
			// aapt resource value: 0x7f0800bd
			public const int charttype_userh1 = 2131230909;
			
			// aapt resource value: 0x7f0800be
			public const int charttype_userh2 = 2131230910;
			
			// aapt resource value: 0x7f0800bf
			public const int charttype_userh_js = 2131230911;
			
			// aapt resource value: 0x7f0800ba
			public const int charttype_userl1 = 2131230906;
			
			// aapt resource value: 0x7f0800bb
			public const int charttype_userl2 = 2131230907;
			
			// aapt resource value: 0x7f0800bc
			public const int charttype_userl_js = 2131230908;
			
			// aapt resource value: 0x7f0800c0
			public const int charttype_usheli1 = 2131230912;
			
			// aapt resource value: 0x7f0800c1
			public const int charttype_usheli2 = 2131230913;
			
			// aapt resource value: 0x7f0800c2
			public const int charttype_usheli_js = 2131230914;
			
			// aapt resource value: 0x7f0800b7
			public const int charttype_ussec1 = 2131230903;
			
			// aapt resource value: 0x7f0800b8
			public const int charttype_ussec2 = 2131230904;
			
			// aapt resource value: 0x7f0800b9
			public const int charttype_ussec_js = 2131230905;
			
			// aapt resource value: 0x7f0800b4
			public const int charttype_ustac1 = 2131230900;
			
			// aapt resource value: 0x7f0800b5
			public const int charttype_ustac2 = 2131230901;
			
			// aapt resource value: 0x7f0800b6
			public const int charttype_ustac_js = 2131230902;
			
			// aapt resource value: 0x7f0800b1
			public const int charttype_uswac1 = 2131230897;
			
			// aapt resource value: 0x7f0800b2
			public const int charttype_uswac2 = 2131230898;
			
			// aapt resource value: 0x7f0800b3
			public const int charttype_uswac_js = 2131230899;
			
			// aapt resource value: 0x7f080044
			public const int check_sdcard = 2131230788;
			
			// aapt resource value: 0x7f0801df
			public const int clearcache = 2131231199;
			
			// aapt resource value: 0x7f08003d
			public const int cloudmade_leaflet = 2131230781;
			
			// aapt resource value: 0x7f080045
			public const int complete_profile = 2131230789;
			
			// aapt resource value: 0x7f0801e0
			public const int default_flightplan_name = 2131231200;
			
			// aapt resource value: 0x7f0801e1
			public const int defaultflightplanfoldername = 2131231201;
			
			// aapt resource value: 0x7f080030
			public const int delete = 2131230768;
			
			// aapt resource value: 0x7f080038
			public const int download_map_data = 2131230776;
			
			// aapt resource value: 0x7f080020
			public const int draw_flightplan_from_array = 2131230752;
			
			// aapt resource value: 0x7f080021
			public const int draw_flightplan_from_array_and_zoom = 2131230753;
			
			// aapt resource value: 0x7f0801e2
			public const int entitlement_cachefile = 2131231202;
			
			// aapt resource value: 0x7f0801e3
			public const int entitlementdburlkey = 2131231203;
			
			// aapt resource value: 0x7f0801e4
			public const int exit_without_prompt_on_back_press = 2131231204;
			
			// aapt resource value: 0x7f080047
			public const int exitquickplan = 2131230791;
			
			// aapt resource value: 0x7f0801e5
			public const int favouriteSimbriefUsernameUrlEncoded = 2131231205;
			
			// aapt resource value: 0x7f0801e6
			public const int favourite_airport_icao = 2131231206;
			
			// aapt resource value: 0x7f0801e7
			public const int favourite_simbrief_userid = 2131231207;
			
			// aapt resource value: 0x7f0801e8
			public const int feature_charts_aksec = 2131231208;
			
			// aapt resource value: 0x7f0801e9
			public const int feature_charts_akwac = 2131231209;
			
			// aapt resource value: 0x7f0801ea
			public const int feature_charts_auonc = 2131231210;
			
			// aapt resource value: 0x7f0801eb
			public const int feature_charts_caonc = 2131231211;
			
			// aapt resource value: 0x7f0801ec
			public const int feature_charts_euonc = 2131231212;
			
			// aapt resource value: 0x7f0801ed
			public const int feature_charts_nzaero = 2131231213;
			
			// aapt resource value: 0x7f0801ee
			public const int feature_charts_saonc = 2131231214;
			
			// aapt resource value: 0x7f0801ef
			public const int feature_charts_userh = 2131231215;
			
			// aapt resource value: 0x7f0801f0
			public const int feature_charts_userl = 2131231216;
			
			// aapt resource value: 0x7f0801f1
			public const int feature_charts_usheli = 2131231217;
			
			// aapt resource value: 0x7f0801f2
			public const int feature_charts_ussec = 2131231218;
			
			// aapt resource value: 0x7f0801f3
			public const int feature_charts_ustac = 2131231219;
			
			// aapt resource value: 0x7f0801f4
			public const int feature_charts_uswac = 2131231220;
			
			// aapt resource value: 0x7f0801f5
			public const int feature_navaids = 2131231221;
			
			// aapt resource value: 0x7f0801f6
			public const int filecontents_restpost = 2131231222;
			
			// aapt resource value: 0x7f0801f7
			public const int flightplan_cachefile = 2131231223;
			
			// aapt resource value: 0x7f08006d
			public const int flightplan_callback_disabledeletebutton = 2131230829;
			
			// aapt resource value: 0x7f08006b
			public const int flightplan_callback_disablesavebutton = 2131230827;
			
			// aapt resource value: 0x7f08006c
			public const int flightplan_callback_enabledeletebutton = 2131230828;
			
			// aapt resource value: 0x7f08006a
			public const int flightplan_callback_enablesavebutton = 2131230826;
			
			// aapt resource value: 0x7f08006e
			public const int flightplan_callback_icaonotfound = 2131230830;
			
			// aapt resource value: 0x7f080070
			public const int flightplan_callback_updateprofileview = 2131230832;
			
			// aapt resource value: 0x7f08006f
			public const int flightplan_callback_updatewaypointlist = 2131230831;
			
			// aapt resource value: 0x7f080062
			public const int flightplan_checking_flightplans = 2131230818;
			
			// aapt resource value: 0x7f080066
			public const int flightplan_delete_flightplan = 2131230822;
			
			// aapt resource value: 0x7f080067
			public const int flightplan_delete_waypoint = 2131230823;
			
			// aapt resource value: 0x7f080043
			public const int flightplan_error_save = 2131230787;
			
			// aapt resource value: 0x7f080077
			public const int flightplan_function_convertfromraw = 2131230839;
			
			// aapt resource value: 0x7f080078
			public const int flightplan_function_converttoraw = 2131230840;
			
			// aapt resource value: 0x7f080076
			public const int flightplan_function_iconforplan = 2131230838;
			
			// aapt resource value: 0x7f080075
			public const int flightplan_function_plantypefromplan = 2131230837;
			
			// aapt resource value: 0x7f080074
			public const int flightplan_function_plantypes = 2131230836;
			
			// aapt resource value: 0x7f080064
			public const int flightplan_getting_formats = 2131230820;
			
			// aapt resource value: 0x7f080073
			public const int flightplan_iconprefix = 2131230835;
			
			// aapt resource value: 0x7f080063
			public const int flightplan_loading_flightplan = 2131230819;
			
			// aapt resource value: 0x7f080058
			public const int flightplan_plantypes = 2131230808;
			
			// aapt resource value: 0x7f080061
			public const int flightplan_prompt = 2131230817;
			
			// aapt resource value: 0x7f080065
			public const int flightplan_save_flightplan = 2131230821;
			
			// aapt resource value: 0x7f080068
			public const int flightplan_save_instructions = 2131230824;
			
			// aapt resource value: 0x7f080069
			public const int flightplan_saved = 2131230825;
			
			// aapt resource value: 0x7f080060
			public const int flightplan_type_unknown = 2131230816;
			
			// aapt resource value: 0x7f080072
			public const int flightplan_types_cache = 2131230834;
			
			// aapt resource value: 0x7f080071
			public const int flightplan_types_filename = 2131230833;
			
			// aapt resource value: 0x7f080057
			public const int flightplan_uri = 2131230807;
			
			// aapt resource value: 0x7f080059
			public const int flightplan_wpttype_apt = 2131230809;
			
			// aapt resource value: 0x7f08005c
			public const int flightplan_wpttype_fix = 2131230812;
			
			// aapt resource value: 0x7f08005d
			public const int flightplan_wpttype_gps = 2131230813;
			
			// aapt resource value: 0x7f08005a
			public const int flightplan_wpttype_ndb = 2131230810;
			
			// aapt resource value: 0x7f08005f
			public const int flightplan_wpttype_unknown = 2131230815;
			
			// aapt resource value: 0x7f08005e
			public const int flightplan_wpttype_usr = 2131230814;
			
			// aapt resource value: 0x7f08005b
			public const int flightplan_wpttype_vor = 2131230811;
			
			// aapt resource value: 0x7f080042
			public const int flightplans_folder_created = 2131230786;
			
			// aapt resource value: 0x7f0801f8
			public const int flightplanserverdbfetchurlkey = 2131231224;
			
			// aapt resource value: 0x7f0801f9
			public const int flightplantypes_file = 2131231225;
			
			// aapt resource value: 0x7f080013
			public const int get_mapstate_data = 2131230739;
			
			// aapt resource value: 0x7f080012
			public const int get_waypoint_data = 2131230738;
			
			// aapt resource value: 0x7f0801fa
			public const int html_main = 2131231226;
			
			// aapt resource value: 0x7f0801fb
			public const int html_profile_graph_url = 2131231227;
			
			// aapt resource value: 0x7f0801fc
			public const int html_simbrief_compose = 2131231228;
			
			// aapt resource value: 0x7f080037
			public const int http_content_texthtml = 2131230775;
			
			// aapt resource value: 0x7f080036
			public const int http_content_urlencoded = 2131230774;
			
			// aapt resource value: 0x7f0801fd
			public const int http_contenttype = 2131231229;
			
			// aapt resource value: 0x7f0801fe
			public const int http_flightplampost = 2131231230;
			
			// aapt resource value: 0x7f080035
			public const int http_get = 2131230773;
			
			// aapt resource value: 0x7f080034
			public const int http_post = 2131230772;
			
			// aapt resource value: 0x7f08003e
			public const int icaonotfound = 2131230782;
			
			// aapt resource value: 0x7f0801ff
			public const int javascripturl_getwaypoints = 2131231231;
			
			// aapt resource value: 0x7f080200
			public const int javascripturl_initializegmapandnavaids = 2131231232;
			
			// aapt resource value: 0x7f080201
			public const int javascripturl_initializethemapandshowroute = 2131231233;
			
			// aapt resource value: 0x7f080202
			public const int js_call_display_waypoints = 2131231234;
			
			// aapt resource value: 0x7f080203
			public const int js_javascript_call_to_get_state = 2131231235;
			
			// aapt resource value: 0x7f080204
			public const int js_javascript_delete_waypoints = 2131231236;
			
			// aapt resource value: 0x7f080205
			public const int js_javascript_goto_waypoint = 2131231237;
			
			// aapt resource value: 0x7f080206
			public const int js_javascript_open_radar_layer = 2131231238;
			
			// aapt resource value: 0x7f080207
			public const int js_javascript_routectrl_removeall = 2131231239;
			
			// aapt resource value: 0x7f080208
			public const int js_javascript_search_airport = 2131231240;
			
			// aapt resource value: 0x7f080209
			public const int js_javascript_toggle_heatmap_layer = 2131231241;
			
			// aapt resource value: 0x7f080006
			public const int json_cloudUrl = 2131230726;
			
			// aapt resource value: 0x7f080005
			public const int json_valletix = 2131230725;
			
			// aapt resource value: 0x7f080007
			public const int json_mapUrl = 2131230727;
			
			// aapt resource value: 0x7f08004e
			public const int json_showaksec = 2131230798;
			
			// aapt resource value: 0x7f080050
			public const int json_showakwac = 2131230800;
			
			// aapt resource value: 0x7f080053
			public const int json_showauonc = 2131230803;
			
			// aapt resource value: 0x7f080056
			public const int json_showcaonc = 2131230806;
			
			// aapt resource value: 0x7f080051
			public const int json_showcuwac = 2131230801;
			
			// aapt resource value: 0x7f080055
			public const int json_showeuonc = 2131230805;
			
			// aapt resource value: 0x7f080048
			public const int json_shownavdata = 2131230792;
			
			// aapt resource value: 0x7f080052
			public const int json_shownzaero = 2131230802;
			
			// aapt resource value: 0x7f080054
			public const int json_showsaonc = 2131230804;
			
			// aapt resource value: 0x7f08004d
			public const int json_showuserh = 2131230797;
			
			// aapt resource value: 0x7f08004c
			public const int json_showuserl = 2131230796;
			
			// aapt resource value: 0x7f08004f
			public const int json_showusheli = 2131230799;
			
			// aapt resource value: 0x7f08004b
			public const int json_showussec = 2131230795;
			
			// aapt resource value: 0x7f08004a
			public const int json_showustac = 2131230794;
			
			// aapt resource value: 0x7f080049
			public const int json_showuswac = 2131230793;
			
			// aapt resource value: 0x7f08000a
			public const int json_terrainMetaDataUrl = 2131230730;
			
			// aapt resource value: 0x7f080009
			public const int json_terrainUrl = 2131230729;
			
			// aapt resource value: 0x7f080008
			public const int json_webHelpUrl = 2131230728;
			
			// aapt resource value: 0x7f08020a
			public const int label_EGLL = 2131231242;
			
			// aapt resource value: 0x7f08020b
			public const int label_Profile_section_is_hidden = 2131231243;
			
			// aapt resource value: 0x7f08020c
			public const int label_deleteflightplan_prompt_title = 2131231244;
			
			// aapt resource value: 0x7f08020d
			public const int label_dialog_airport_icao_save = 2131231245;
			
			// aapt resource value: 0x7f08020e
			public const int label_dialog_airport_search_instruction = 2131231246;
			
			// aapt resource value: 0x7f08020f
			public const int label_exit_prompt_message = 2131231247;
			
			// aapt resource value: 0x7f080210
			public const int label_exit_prompt_negative = 2131231248;
			
			// aapt resource value: 0x7f080211
			public const int label_exit_prompt_positive = 2131231249;
			
			// aapt resource value: 0x7f080212
			public const int label_exit_prompt_title = 2131231250;
			
			// aapt resource value: 0x7f080213
			public const int label_loading = 2131231251;
			
			// aapt resource value: 0x7f080214
			public const int label_ok = 2131231252;
			
			// aapt resource value: 0x7f080215
			public const int label_okcancel_prompt_negative = 2131231253;
			
			// aapt resource value: 0x7f080216
			public const int label_proceed = 2131231254;
			
			// aapt resource value: 0x7f080217
			public const int label_reload_prompt_title = 2131231255;
			
			// aapt resource value: 0x7f080218
			public const int label_search = 2131231256;
			
			// aapt resource value: 0x7f08000e
			public const int map_zoomin = 2131230734;
			
			// aapt resource value: 0x7f08000f
			public const int map_zoomout = 2131230735;
			
			// aapt resource value: 0x7f0800f0
			public const int maptype_cleanlines1 = 2131230960;
			
			// aapt resource value: 0x7f0800f1
			public const int maptype_cleanlines2 = 2131230961;
			
			// aapt resource value: 0x7f0800f2
			public const int maptype_cleanlines_js = 2131230962;
			
			// aapt resource value: 0x7f080105
			public const int maptype_esrihybrid1 = 2131230981;
			
			// aapt resource value: 0x7f080106
			public const int maptype_esrihybrid2 = 2131230982;
			
			// aapt resource value: 0x7f080107
			public const int maptype_esrihybrid_js = 2131230983;
			
			// aapt resource value: 0x7f080102
			public const int maptype_esrisat1 = 2131230978;
			
			// aapt resource value: 0x7f080103
			public const int maptype_esrisat2 = 2131230979;
			
			// aapt resource value: 0x7f080104
			public const int maptype_esrisat_js = 2131230980;
			
			// aapt resource value: 0x7f0800f6
			public const int maptype_fluoroblue1 = 2131230966;
			
			// aapt resource value: 0x7f0800f7
			public const int maptype_fluoroblue2 = 2131230967;
			
			// aapt resource value: 0x7f0800f8
			public const int maptype_fluoroblue_js = 2131230968;
			
			// aapt resource value: 0x7f0800db
			public const int maptype_googleclone1 = 2131230939;
			
			// aapt resource value: 0x7f0800dc
			public const int maptype_googleclone2 = 2131230940;
			
			// aapt resource value: 0x7f0800dd
			public const int maptype_googleclone_js = 2131230941;
			
			// aapt resource value: 0x7f0800f3
			public const int maptype_greylines1 = 2131230963;
			
			// aapt resource value: 0x7f0800f4
			public const int maptype_greylines2 = 2131230964;
			
			// aapt resource value: 0x7f0800f5
			public const int maptype_greylines_js = 2131230965;
			
			// aapt resource value: 0x7f0800fc
			public const int maptype_mapquest1 = 2131230972;
			
			// aapt resource value: 0x7f0800fd
			public const int maptype_mapquest2 = 2131230973;
			
			// aapt resource value: 0x7f0800fe
			public const int maptype_mapquest_js = 2131230974;
			
			// aapt resource value: 0x7f0800ed
			public const int maptype_minimal1 = 2131230957;
			
			// aapt resource value: 0x7f0800ee
			public const int maptype_minimal2 = 2131230958;
			
			// aapt resource value: 0x7f0800ef
			public const int maptype_minimal_js = 2131230959;
			
			// aapt resource value: 0x7f0800e4
			public const int maptype_night1 = 2131230948;
			
			// aapt resource value: 0x7f0800e5
			public const int maptype_night2 = 2131230949;
			
			// aapt resource value: 0x7f0800e6
			public const int maptype_night_js = 2131230950;
			
			// aapt resource value: 0x7f0800de
			public const int maptype_olddefault1 = 2131230942;
			
			// aapt resource value: 0x7f0800df
			public const int maptype_olddefault2 = 2131230943;
			
			// aapt resource value: 0x7f0800e0
			public const int maptype_olddefault_js = 2131230944;
			
			// aapt resource value: 0x7f0800ea
			public const int maptype_paleblue1 = 2131230954;
			
			// aapt resource value: 0x7f0800eb
			public const int maptype_paleblue2 = 2131230955;
			
			// aapt resource value: 0x7f0800ec
			public const int maptype_paleblue_js = 2131230956;
			
			// aapt resource value: 0x7f0800e1
			public const int maptype_pastelgreen1 = 2131230945;
			
			// aapt resource value: 0x7f0800e2
			public const int maptype_pastelgreen2 = 2131230946;
			
			// aapt resource value: 0x7f0800e3
			public const int maptype_pastelgreen_js = 2131230947;
			
			// aapt resource value: 0x7f0800e7
			public const int maptype_radar1 = 2131230951;
			
			// aapt resource value: 0x7f0800e8
			public const int maptype_radar2 = 2131230952;
			
			// aapt resource value: 0x7f0800e9
			public const int maptype_radar_js = 2131230953;
			
			// aapt resource value: 0x7f0800f9
			public const int maptype_shadedterrain1 = 2131230969;
			
			// aapt resource value: 0x7f0800fa
			public const int maptype_shadedterrain2 = 2131230970;
			
			// aapt resource value: 0x7f0800fb
			public const int maptype_shadedterrain_js = 2131230971;
			
			// aapt resource value: 0x7f0800ff
			public const int maptype_worldhybrid1 = 2131230975;
			
			// aapt resource value: 0x7f080100
			public const int maptype_worldhybrid2 = 2131230976;
			
			// aapt resource value: 0x7f080101
			public const int maptype_worldhybrid_js = 2131230977;
			
			// aapt resource value: 0x7f080219
			public const int message_please_wait = 2131231257;
			
			// aapt resource value: 0x7f08021a
			public const int msg_LoadingFlightPlans = 2131231258;
			
			// aapt resource value: 0x7f080016
			public const int navaid_airportland = 2131230742;
			
			// aapt resource value: 0x7f080115
			public const int navaid_airportland_default = 2131230997;
			
			// aapt resource value: 0x7f080112
			public const int navaid_airportland_key = 2131230994;
			
			// aapt resource value: 0x7f080114
			public const int navaid_airportland_summary = 2131230996;
			
			// aapt resource value: 0x7f080113
			public const int navaid_airportland_title = 2131230995;
			
			// aapt resource value: 0x7f080017
			public const int navaid_airportsea = 2131230743;
			
			// aapt resource value: 0x7f080119
			public const int navaid_airportsea_default = 2131231001;
			
			// aapt resource value: 0x7f080116
			public const int navaid_airportsea_key = 2131230998;
			
			// aapt resource value: 0x7f080118
			public const int navaid_airportsea_summary = 2131231000;
			
			// aapt resource value: 0x7f080117
			public const int navaid_airportsea_title = 2131230999;
			
			// aapt resource value: 0x7f080015
			public const int navaid_clearall = 2131230741;
			
			// aapt resource value: 0x7f080108
			public const int navaid_group_all = 2131230984;
			
			// aapt resource value: 0x7f080109
			public const int navaid_group_navaids = 2131230985;
			
			// aapt resource value: 0x7f080018
			public const int navaid_heliport = 2131230744;
			
			// aapt resource value: 0x7f08011d
			public const int navaid_heliport_default = 2131231005;
			
			// aapt resource value: 0x7f08011a
			public const int navaid_heliport_key = 2131231002;
			
			// aapt resource value: 0x7f08011c
			public const int navaid_heliport_summary = 2131231004;
			
			// aapt resource value: 0x7f08011b
			public const int navaid_heliport_title = 2131231003;
			
			// aapt resource value: 0x7f080111
			public const int navaid_hideall_default = 2131230993;
			
			// aapt resource value: 0x7f08010e
			public const int navaid_hideall_key = 2131230990;
			
			// aapt resource value: 0x7f080110
			public const int navaid_hideall_summary = 2131230992;
			
			// aapt resource value: 0x7f08010f
			public const int navaid_hideall_title = 2131230991;
			
			// aapt resource value: 0x7f08001b
			public const int navaid_intersection = 2131230747;
			
			// aapt resource value: 0x7f080129
			public const int navaid_intersection_default = 2131231017;
			
			// aapt resource value: 0x7f080126
			public const int navaid_intersection_key = 2131231014;
			
			// aapt resource value: 0x7f080128
			public const int navaid_intersection_summary = 2131231016;
			
			// aapt resource value: 0x7f080127
			public const int navaid_intersection_title = 2131231015;
			
			// aapt resource value: 0x7f08001a
			public const int navaid_ndb = 2131230746;
			
			// aapt resource value: 0x7f080125
			public const int navaid_ndb_default = 2131231013;
			
			// aapt resource value: 0x7f080122
			public const int navaid_ndb_key = 2131231010;
			
			// aapt resource value: 0x7f080124
			public const int navaid_ndb_summary = 2131231012;
			
			// aapt resource value: 0x7f080123
			public const int navaid_ndb_title = 2131231011;
			
			// aapt resource value: 0x7f080014
			public const int navaid_registered_mode = 2131230740;
			
			// aapt resource value: 0x7f08010d
			public const int navaid_showall_default = 2131230989;
			
			// aapt resource value: 0x7f08010a
			public const int navaid_showall_key = 2131230986;
			
			// aapt resource value: 0x7f08010c
			public const int navaid_showall_summary = 2131230988;
			
			// aapt resource value: 0x7f08010b
			public const int navaid_showall_title = 2131230987;
			
			// aapt resource value: 0x7f080019
			public const int navaid_vor = 2131230745;
			
			// aapt resource value: 0x7f080121
			public const int navaid_vor_default = 2131231009;
			
			// aapt resource value: 0x7f08011e
			public const int navaid_vor_key = 2131231006;
			
			// aapt resource value: 0x7f080120
			public const int navaid_vor_summary = 2131231008;
			
			// aapt resource value: 0x7f08011f
			public const int navaid_vor_title = 2131231007;
			
			// aapt resource value: 0x7f080041
			public const int nofavicao = 2131230785;
			
			// aapt resource value: 0x7f080039
			public const int noudid = 2131230777;
			
			// aapt resource value: 0x7f080046
			public const int nowaypoints = 2131230790;
			
			// aapt resource value: 0x7f080031
			public const int ok = 2131230769;
			
			// aapt resource value: 0x7f080011
			public const int pan_map_to = 2131230737;
			
			// aapt resource value: 0x7f08000d
			public const int plan_clear = 2131230733;
			
			// aapt resource value: 0x7f08000c
			public const int plan_disable = 2131230732;
			
			// aapt resource value: 0x7f08000b
			public const int plan_new = 2131230731;
			
			// aapt resource value: 0x7f08002d
			public const int pleasewait = 2131230765;
			
			// aapt resource value: 0x7f080099
			public const int pref_backprompt_default = 2131230873;
			
			// aapt resource value: 0x7f080096
			public const int pref_backprompt_key = 2131230870;
			
			// aapt resource value: 0x7f080098
			public const int pref_backprompt_summary = 2131230872;
			
			// aapt resource value: 0x7f080097
			public const int pref_backprompt_title = 2131230871;
			
			// aapt resource value: 0x7f080095
			public const int pref_clearcache_default = 2131230869;
			
			// aapt resource value: 0x7f080092
			public const int pref_clearcache_key = 2131230866;
			
			// aapt resource value: 0x7f080094
			public const int pref_clearcache_summary = 2131230868;
			
			// aapt resource value: 0x7f080093
			public const int pref_clearcache_title = 2131230867;
			
			// aapt resource value: 0x7f0800a9
			public const int pref_cloudemail_default = 2131230889;
			
			// aapt resource value: 0x7f0800a6
			public const int pref_cloudemail_key = 2131230886;
			
			// aapt resource value: 0x7f0800a8
			public const int pref_cloudemail_summary = 2131230888;
			
			// aapt resource value: 0x7f0800a7
			public const int pref_cloudemail_title = 2131230887;
			
			// aapt resource value: 0x7f0800ad
			public const int pref_cloudkey_default = 2131230893;
			
			// aapt resource value: 0x7f0800aa
			public const int pref_cloudkey_key = 2131230890;
			
			// aapt resource value: 0x7f0800ac
			public const int pref_cloudkey_summary = 2131230892;
			
			// aapt resource value: 0x7f0800ab
			public const int pref_cloudkey_title = 2131230891;
			
			// aapt resource value: 0x7f080079
			public const int pref_favourite_icao_key = 2131230841;
			
			// aapt resource value: 0x7f08007a
			public const int pref_flightplan_altitude_key = 2131230842;
			
			// aapt resource value: 0x7f08008d
			public const int pref_fplanfolder_default = 2131230861;
			
			// aapt resource value: 0x7f08008a
			public const int pref_fplanfolder_key = 2131230858;
			
			// aapt resource value: 0x7f08008c
			public const int pref_fplanfolder_summary = 2131230860;
			
			// aapt resource value: 0x7f08008b
			public const int pref_fplanfolder_title = 2131230859;
			
			// aapt resource value: 0x7f080091
			public const int pref_fplanformat_default = 2131230865;
			
			// aapt resource value: 0x7f08008e
			public const int pref_fplanformat_key = 2131230862;
			
			// aapt resource value: 0x7f080090
			public const int pref_fplanformat_summary = 2131230864;
			
			// aapt resource value: 0x7f08008f
			public const int pref_fplanformat_title = 2131230863;
			
			// aapt resource value: 0x7f08007b
			public const int pref_group_map = 2131230843;
			
			// aapt resource value: 0x7f08007d
			public const int pref_group_rego = 2131230845;
			
			// aapt resource value: 0x7f08007c
			public const int pref_group_system = 2131230844;
			
			// aapt resource value: 0x7f080081
			public const int pref_helicopter_default = 2131230849;
			
			// aapt resource value: 0x7f08007e
			public const int pref_helicopter_key = 2131230846;
			
			// aapt resource value: 0x7f080080
			public const int pref_helicopter_summary = 2131230848;
			
			// aapt resource value: 0x7f08007f
			public const int pref_helicopter_title = 2131230847;
			
			// aapt resource value: 0x7f08009d
			public const int pref_help_default = 2131230877;
			
			// aapt resource value: 0x7f08009a
			public const int pref_help_key = 2131230874;
			
			// aapt resource value: 0x7f08009c
			public const int pref_help_summary = 2131230876;
			
			// aapt resource value: 0x7f08009b
			public const int pref_help_title = 2131230875;
			
			// aapt resource value: 0x7f08021b
			public const int pref_key_latitude = 2131231259;
			
			// aapt resource value: 0x7f08021c
			public const int pref_key_longitude = 2131231260;
			
			// aapt resource value: 0x7f08021d
			public const int pref_key_rew_profile_height_in_pixels_new = 2131231261;
			
			// aapt resource value: 0x7f08021e
			public const int pref_key_runcount = 2131231262;
			
			// aapt resource value: 0x7f08021f
			public const int pref_key_save_map_state = 2131231263;
			
			// aapt resource value: 0x7f080220
			public const int pref_key_show_simbrief_plan = 2131231264;
			
			// aapt resource value: 0x7f080085
			public const int pref_mapstate_default = 2131230853;
			
			// aapt resource value: 0x7f080082
			public const int pref_mapstate_key = 2131230850;
			
			// aapt resource value: 0x7f080086
			public const int pref_mapstate_lat_key = 2131230854;
			
			// aapt resource value: 0x7f080087
			public const int pref_mapstate_lon_key = 2131230855;
			
			// aapt resource value: 0x7f080084
			public const int pref_mapstate_summary = 2131230852;
			
			// aapt resource value: 0x7f080083
			public const int pref_mapstate_title = 2131230851;
			
			// aapt resource value: 0x7f080089
			public const int pref_mapstate_type_key = 2131230857;
			
			// aapt resource value: 0x7f080088
			public const int pref_mapstate_zoom_key = 2131230856;
			
			// aapt resource value: 0x7f0800a1
			public const int pref_regoemail_default = 2131230881;
			
			// aapt resource value: 0x7f08009e
			public const int pref_regoemail_key = 2131230878;
			
			// aapt resource value: 0x7f0800a0
			public const int pref_regoemail_summary = 2131230880;
			
			// aapt resource value: 0x7f08009f
			public const int pref_regoemail_title = 2131230879;
			
			// aapt resource value: 0x7f0800a5
			public const int pref_regokey_default = 2131230885;
			
			// aapt resource value: 0x7f0800a2
			public const int pref_regokey_key = 2131230882;
			
			// aapt resource value: 0x7f0800a4
			public const int pref_regokey_summary = 2131230884;
			
			// aapt resource value: 0x7f0800a3
			public const int pref_regokey_title = 2131230883;
			
			// aapt resource value: 0x7f080221
			public const int prefcustomer_email = 2131231265;
			
			// aapt resource value: 0x7f080222
			public const int prefcustomer_firstname = 2131231266;
			
			// aapt resource value: 0x7f080223
			public const int prefcustomer_virtualairline = 2131231267;
			
			// aapt resource value: 0x7f080224
			public const int progressloadingflightplan = 2131231268;
			
			// aapt resource value: 0x7f080225
			public const int progresspleasewait = 2131231269;
			
			// aapt resource value: 0x7f080033
			public const int reload = 2131230771;
			
			// aapt resource value: 0x7f080040
			public const int reloadmap = 2131230784;
			
			// aapt resource value: 0x7f08002e
			public const int save = 2131230766;
			
			// aapt resource value: 0x7f08002f
			public const int search = 2131230767;
			
			// aapt resource value: 0x7f080010
			public const int set_map_type = 2131230736;
			
			// aapt resource value: 0x7f080226
			public const int title_saveflightplan = 2131231270;
			
			// aapt resource value: 0x7f080227
			public const int title_savingflightplan = 2131231271;
			
			// aapt resource value: 0x7f080228
			public const int title_searchairport = 2131231272;
			
			// aapt resource value: 0x7f080229
			public const int toast_no_waypoints_available = 2131231273;
			
			// aapt resource value: 0x7f08022a
			public const int unknown = 2131231274;
			
			// aapt resource value: 0x7f08022b
			public const int urlkeydbyrl = 2131231275;
			
			// aapt resource value: 0x7f08002b
			public const int waypoint_delete = 2131230763;
			
			// aapt resource value: 0x7f080026
			public const int weather_all_clear = 2131230758;
			
			// aapt resource value: 0x7f08012a
			public const int weather_group_all = 2131231018;
			
			// aapt resource value: 0x7f08012b
			public const int weather_group_weather1 = 2131231019;
			
			// aapt resource value: 0x7f08012c
			public const int weather_group_weather2 = 2131231020;
			
			// aapt resource value: 0x7f080134
			public const int weather_hideall_default = 2131231028;
			
			// aapt resource value: 0x7f080131
			public const int weather_hideall_key = 2131231025;
			
			// aapt resource value: 0x7f080133
			public const int weather_hideall_summary = 2131231027;
			
			// aapt resource value: 0x7f080132
			public const int weather_hideall_title = 2131231026;
			
			// aapt resource value: 0x7f080024
			public const int weather_metar_clear = 2131230756;
			
			// aapt resource value: 0x7f080138
			public const int weather_metar_default = 2131231032;
			
			// aapt resource value: 0x7f080135
			public const int weather_metar_key = 2131231029;
			
			// aapt resource value: 0x7f080137
			public const int weather_metar_summary = 2131231031;
			
			// aapt resource value: 0x7f080136
			public const int weather_metar_title = 2131231030;
			
			// aapt resource value: 0x7f080022
			public const int weather_metar_toggle = 2131230754;
			
			// aapt resource value: 0x7f080025
			public const int weather_nexrad_clear = 2131230757;
			
			// aapt resource value: 0x7f08013c
			public const int weather_nexrad_default = 2131231036;
			
			// aapt resource value: 0x7f080139
			public const int weather_nexrad_key = 2131231033;
			
			// aapt resource value: 0x7f08013b
			public const int weather_nexrad_summary = 2131231035;
			
			// aapt resource value: 0x7f08013a
			public const int weather_nexrad_title = 2131231034;
			
			// aapt resource value: 0x7f080023
			public const int weather_nexrad_toggle = 2131230755;
			
			// aapt resource value: 0x7f080140
			public const int weather_openclouds_default = 2131231040;
			
			// aapt resource value: 0x7f08013d
			public const int weather_openclouds_key = 2131231037;
			
			// aapt resource value: 0x7f08013f
			public const int weather_openclouds_summary = 2131231039;
			
			// aapt resource value: 0x7f08013e
			public const int weather_openclouds_title = 2131231038;
			
			// aapt resource value: 0x7f080027
			public const int weather_openclouds_toggle = 2131230759;
			
			// aapt resource value: 0x7f080148
			public const int weather_openpressure_default = 2131231048;
			
			// aapt resource value: 0x7f080145
			public const int weather_openpressure_key = 2131231045;
			
			// aapt resource value: 0x7f080147
			public const int weather_openpressure_summary = 2131231047;
			
			// aapt resource value: 0x7f080146
			public const int weather_openpressure_title = 2131231046;
			
			// aapt resource value: 0x7f080029
			public const int weather_openpressure_toggle = 2131230761;
			
			// aapt resource value: 0x7f080144
			public const int weather_openrain_default = 2131231044;
			
			// aapt resource value: 0x7f080141
			public const int weather_openrain_key = 2131231041;
			
			// aapt resource value: 0x7f080143
			public const int weather_openrain_summary = 2131231043;
			
			// aapt resource value: 0x7f080142
			public const int weather_openrain_title = 2131231042;
			
			// aapt resource value: 0x7f080028
			public const int weather_openrain_toggle = 2131230760;
			
			// aapt resource value: 0x7f08014c
			public const int weather_openwind_default = 2131231052;
			
			// aapt resource value: 0x7f080149
			public const int weather_openwind_key = 2131231049;
			
			// aapt resource value: 0x7f08014b
			public const int weather_openwind_summary = 2131231051;
			
			// aapt resource value: 0x7f08014a
			public const int weather_openwind_title = 2131231050;
			
			// aapt resource value: 0x7f08002a
			public const int weather_openwind_toggle = 2131230762;
			
			// aapt resource value: 0x7f080130
			public const int weather_showall_default = 2131231024;
			
			// aapt resource value: 0x7f08012d
			public const int weather_showall_key = 2131231021;
			
			// aapt resource value: 0x7f08012f
			public const int weather_showall_summary = 2131231023;
			
			// aapt resource value: 0x7f08012e
			public const int weather_showall_title = 2131231022;
			
			// aapt resource value: 0x7f080002
			public const int webpage_blank = 2131230722;
			
			// aapt resource value: 0x7f080003
			public const int webpage_error = 2131230723;
			
			// aapt resource value: 0x7f080001
			public const int webpage_failed = 2131230721;
			
			// aapt resource value: 0x7f080004
			public const int webpage_splash = 2131230724;
			
			// aapt resource value: 0x7f08002c
			public const int working = 2131230764;
			
			// aapt resource value: 0x7f08022c
			public const int yes = 2131231276;
			
			static String() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private String() {
			}
		}
		
		public partial class Style {
			
			// aapt resource value: 0x7f050008
			public const int MainButtonStyleLeft = 2131034120;
			
			// aapt resource value: 0x7f05000c
			public const int MainButtonStyleLeft2 = 2131034124;
			
			// aapt resource value: 0x7f05000d
			public const int MainButtonStyleLeft2Large = 2131034125;
			
			// aapt resource value: 0x7f050009
			public const int MainButtonStyleLeftLarge = 2131034121;
			
			// aapt resource value: 0x7f05000a
			public const int MainButtonStyleRight = 2131034122;
			
			// aapt resource value: 0x7f05000e
			public const int MainButtonStyleRight2 = 2131034126;
			
			// aapt resource value: 0x7f05000f
			public const int MainButtonStyleRight2Large = 2131034127;
			
			// aapt resource value: 0x7f05000b
			public const int MainButtonStyleRightLarge = 2131034123;
			
			// aapt resource value: 0x7f050006
			public const int ProfileGraph = 2131034118;
			
			// aapt resource value: 0x7f050007
			public const int ProfileGraphSpinner = 2131034119;
			
			// aapt resource value: 0x7f050000
			public const int QuickPlanDialog = 2131034112;
			
			// aapt resource value: 0x7f050010
			public const int Theme_Splash = 2131034128;
			
			// aapt resource value: 0x7f050002
			public const int WaypointsHeaderButton = 2131034114;
			
			// aapt resource value: 0x7f050001
			public const int WaypointsHeaderText = 2131034113;
			
			// aapt resource value: 0x7f050004
			public const int WaypointsListBasic = 2131034116;
			
			// aapt resource value: 0x7f050005
			public const int WaypointsListBasicLarge = 2131034117;
			
			// aapt resource value: 0x7f050003
			public const int WaypointsListBasicSmall = 2131034115;
			
			static Style() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Style() {
			}
		}
		
		public partial class Xml {
			
			// aapt resource value: 0x7f0b0000
			public const int navaidspreferences = 2131427328;
			
			// aapt resource value: 0x7f0b0001
			public const int prefs = 2131427329;
			
			static Xml() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Xml() {
			}
		}
	}
}
#pragma warning restore 1591
