/*
 * Holds app-wide static state shared by activities and tasks. This includes the main WebView, a
 * hidden TextView used to read script results, and the save/delete button switches. It also holds
 * the navaid and per-chart flags set by GetNavaidChartsEntitlementTask1 and the last known
 * waypoint array. The values live only as long as the process, and every bool starts false.
 */
namespace QuickPlan.Source
{
    using Android.Content;
    using Android.OS;
    using Android.Views;
    using Android.Webkit;
    using Android.Widget;
    using Newtonsoft.Json.Linq;
    using System;
    using System.Json;
    using System.Net;
    using System.Text;

    public static class Globals
    {
        #region STATE VARIABLES

        public const int DialogSaveFlightplan = 100;

        public const float ProfileGraphHeightRatio = 0.2f;
        public const int ProfileGraphAlpha = 220;
        public const int ProfileGraphMinGraphSize = 2600;

        #endregion

        #region PUBLIC PROPERTIES

        /// <summary>
        /// ChartTypes and LoadFlightplanTask1 load URLs into this view, so it must be assigned
        /// before they run.
        /// </summary>
        public static WebView webview { get; set; }

        public static TextView HiddenJavascriptTextView { get; set; }

        public static bool ButtonSaveFlightplanEnabled { get; set; }

        public static bool ButtonDeleteFlightplanEnabled { get; set; }

        public static bool NavaidsRegistered { get; set; }

        public static bool Charts_showuswac { get; set; }

        public static bool Charts_showustac { get; set; }

        public static bool Charts_showussec { get; set; }

        public static bool Charts_showuserl { get; set; }

        public static bool Charts_showuserh { get; set; }

        public static bool Charts_showusheli { get; set; }

        public static bool Charts_showaksec { get; set; }

        public static bool Charts_showakwac { get; set; }

        public static bool Charts_showcuwac { get; set; }

        public static bool Charts_shownzaero { get; set; }

        public static bool Charts_showauonc { get; set; }

        public static bool Charts_showsaonc { get; set; }

        public static bool Charts_showeuonc { get; set; }

        public static bool Charts_showcaonc { get; set; }

        public static string LatestWaypoints { get; set; }

        /// <summary>
        /// LoadFlightplanTask1 sets this when it stores a loaded plan in LatestWaypoints. While it
        /// is true, RefreshLatestWaypoints keeps that stored value instead of reading the map.
        /// </summary>
        public static bool LatestWaypointsAreFromFlightplanLoad { get; set; }

        #endregion

        #region PUBLIC METHODS

        /// <summary>
        /// Runs the get-waypoints script in the WebView, blocks the calling thread for 500 ms, then
        /// copies whatever text the hidden TextView holds. The copied value is current only if the
        /// script has updated that view within that time.
        /// </summary>
        public static void RefreshLatestWaypoints()
        {
            if (LatestWaypointsAreFromFlightplanLoad)
            {
                return;
            }

            Globals.webview.LoadUrl(webview.Context.GetString(Resource.String.javascripturl_getwaypoints));

            // Give the webview a chance to process.
            SystemClock.Sleep(500);
            Globals.LatestWaypoints = Globals.HiddenJavascriptTextView.Text;
        }

        public static string GetLocalStorageFolder()
        {
            return System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
        }

        /// <summary>
        /// The activity's layout must contain both the flightplan_save and flightplan_delete
        /// buttons, or FindViewById returns null and the assignment throws.
        /// </summary>
        public static void SetSaveDeleteButtonStates(Android.App.Activity activity)
        {
            var button = activity.FindViewById<ImageButton>(Resource.Id.flightplan_save);
            button.Enabled = Globals.ButtonSaveFlightplanEnabled;
            button.Clickable = button.Enabled;

            button = activity.FindViewById<ImageButton>(Resource.Id.flightplan_delete);
            button.Enabled = Globals.ButtonDeleteFlightplanEnabled;
            button.Clickable = button.Enabled;
        }

        #endregion

        #region NESTED CLASSES

        public static class ValleTixJson
        {
            /// <summary>
            /// Downloads the key document from the URL in the urlkeydbyrl resource on every call.
            /// It returns the string at the JSON path key, or null when that path is absent. The
            /// network I/O runs on the calling thread, and download or parse errors propagate to
            /// the caller.
            /// </summary>
            public static string FetchValue(Context context, string key)
            {
                var value = string.Empty;
                using (WebClient wc = new WebClient())
                {
                    var keyDocument = wc.DownloadString(context.GetString(Resource.String.urlkeydbyrl));

                    var json = JObject.Parse(keyDocument);
                    value = (string)json.SelectToken(key);
                }

                return value;
            }
        }

        #endregion
    }
}
