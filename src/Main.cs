/*
 * Runs the main map screen: one WebView shows a page whose URL template comes from FetchValue,
 * with two panels of image buttons around it that run JavaScript in the page, open child
 * activities or show dialogs. The page passes state back to C# through a hidden TextView that is
 * handed to a Java JavaScript-interface object, and SaveMapState reads that view when the activity
 * stops. The activity handles orientation and keyboard changes itself, so InitUI creates the
 * WebView and hidden TextView once, keeps them in fields and moves them into the fresh layout
 * placeholders after each change. The profile graph is fetched by POSTing the latest waypoints to
 * a URL built from the screen width. When there is no graph, a placeholder bitmap is drawn
 * instead.
 */
namespace QuickPlan.Source {
    using Android.App;
    using Android.Content;
    using Android.Content.PM;
    using Android.Graphics;
    using Android.Net;
    using Android.OS;
    using Android.Preferences;
    using Android.Runtime;
    using Android.Views;
    using Android.Webkit;
    using Android.Widget;
    using System;
    using System.Collections.Generic;
    using System.Net;
    using System.Text;

    /// <summary>
    /// Declaring orientation and keyboard-hidden changes here makes Android call
    /// OnConfigurationChanged instead of recreating the activity, so the existing WebView and its
    /// loaded page are kept.
    /// </summary>
    [Activity(ConfigurationChanges = ConfigChanges.KeyboardHidden | ConfigChanges.Orientation)]
    public class Main : Activity {
        /// <summary>
        /// Created once in InitUI and also published as Globals.webview; later InitUI calls reuse
        /// this instance instead of building a new one.
        /// </summary>
        WebView                  webview;
        /// <summary>
        /// Replaced by a fresh WebClient on each RefreshProfileGraph call, with its completion
        /// handler attached before the upload starts.
        /// </summary>
        WebClient                webclientProfileGraph;
        FrameLayout              webviewPlaceholder;
        /// <summary>
        /// Given to the Java interface object through SetTextView; SaveMapState reads its Text
        /// after asking the page for its state.
        /// </summary>
        TextView                 textviewHiddenJavascript;
        FrameLayout              textviewPlaceholder;
        /// <summary>
        /// Each list holds the buttons of one panel, and index 0 decides which way a toggle goes.
        /// The maps and settings buttons that open the panels are not in the lists, and neither is
        /// the simbrief button, so a hidden panel leaves them alone.
        /// </summary>
        List<ImageButton>        buttonListLeft, buttonListRight;
        /// <summary>
        /// Inflated by SaveFlightplan and read again by SaveFlightplanClicked, so both methods work
        /// on the same dialog instance.
        /// </summary>
        View                     FlightplanSaveView;
        AlertDialog              FlightplanSaveDialog;
        /// <summary>
        /// Set by SearchAirport; the OK handler reads the save checkbox through it.
        /// </summary>
        View                     AirportSearchView;
        AlertDialog              AirportSearchDialog;
        /// <summary>
        /// Created once alongside the WebView, shown at the start of every LoadMainURL and handed
        /// to the web view client as ProgressDialogLoading.
        /// </summary>
        ProgressDialog           progressDialog;
        /// <summary>
        /// Assigned in RefreshProfileGraph before the upload starts, so the completion callback has
        /// a bar to hide.
        /// </summary>
        ProgressBar              progressBar;
        /// <summary>
        /// Only ToggleProfileGraph sets this; OnConfigurationChanged uses it to show the graph
        /// again in the newly inflated layout.
        /// </summary>
        Boolean                  wasProfileVisible;

        /// <summary>
        /// Fills the page URL template with six values in this order: username, user id, run count,
        /// latitude, profile height in pixels, longitude. string.Format writes null values as empty
        /// text.
        /// </summary>
        void LoadMainURL() {
            progressDialog.Show();
            ISharedPreferences preferences         = PreferenceManager.GetDefaultSharedPreferences(Application);
            var favouriteSimbriefUsernameUrlEncoded = preferences.GetString(GetString(Resource.String.favouriteSimbriefUsernameUrlEncoded), null);
            if(favouriteSimbriefUsernameUrlEncoded != null) {
                // Trimming is done here so that stray spaces typed into the preference do not end
                // up in the URL.
                favouriteSimbriefUsernameUrlEncoded = favouriteSimbriefUsernameUrlEncoded.Trim();
            }
            var favouriteSimbriefUserid        = preferences.GetString(GetString(Resource.String.favourite_simbrief_userid), null);
            if(favouriteSimbriefUserid!= null) {
                favouriteSimbriefUserid       = favouriteSimbriefUserid.Trim();
            }
            // A user id shorter than four characters after trimming is dropped. For example, " 123
            // " trims to "123", which has length 3, so the URL gets an empty field.
            if(favouriteSimbriefUserid != null && favouriteSimbriefUserid.Length < 4) {
                favouriteSimbriefUserid = null;
            }
            var runCount                       = string.Empty;
            var latitude                       = string.Empty;
            var rewProfileHeightInPixelsNew    = string.Empty;
            var longitude                      = string.Empty;
            // Saved map values are sent only while the save-map-state preference is on; otherwise
            // all four URL fields stay empty.
            if(preferences.GetBoolean(GetString(Resource.String.pref_key_save_map_state), false) == true) {
                runCount        = preferences.GetString(GetString(Resource.String.pref_key_runcount), string.Empty);
                latitude        = preferences.GetString(GetString(Resource.String.pref_key_latitude), string.Empty);
                // This key is only read here. SaveMapState writes run count, latitude and
                // longitude, but not this one.
                rewProfileHeightInPixelsNew     = preferences.GetString(GetString(Resource.String.pref_key_rew_profile_height_in_pixels_new), string.Empty);
                longitude       = preferences.GetString(GetString(Resource.String.pref_key_longitude), string.Empty);
            }
            var url  = Globals.ValleTixJson.FetchValue(this, GetString(Resource.String.html_main));
            // The template may use placeholders up to index 5; string.Format throws
            // FormatException for any higher index.
            webview.LoadUrl(string.Format(url, favouriteSimbriefUsernameUrlEncoded, favouriteSimbriefUserid ,runCount, latitude, rewProfileHeightInPixelsNew, longitude));
        }

        protected override void OnCreate(Bundle bundle) {
            base.OnCreate(bundle);
            // Set our view from the "main" layout resource
            RequestWindowFeature(WindowFeatures.NoTitle);
            SetContentView (Resource.Layout.Main);

            // InitUI has to run after SetContentView because it looks up the placeholders and
            // buttons by id in the inflated layout.
            InitUI();
        }

        protected override void OnPostCreate(Bundle savedInstanceState) {
            base.OnPostCreate(savedInstanceState);
            // The entitlement task starts after creation, by which time InitUI has built the
            // WebView it is given.
            new GetNavaidChartsEntitlementTask1(Application, webview).Execute();
        }

        protected override void OnStop() {
            // Every stop saves the map state. Opening any child activity from the button panels
            // also triggers a stop.
            SaveMapState();
            base.OnStop();
        }

        protected override void OnDestroy() {
            // Passing true also clears the WebView's disk cache, not just the in-memory one.
            webview.ClearCache(true);
            base.OnDestroy();
        }

        public override void OnBackPressed() {
            ISharedPreferences preferences = PreferenceManager.GetDefaultSharedPreferences(Application);
            // The preference defaults to false, so back asks for confirmation unless the user
            // opted out. Only the positive button calls base.OnBackPressed to close the activity;
            // the negative button does nothing.
            var exitWithoutPromptOnBackPress = preferences.GetBoolean(GetString(Resource.String.exit_without_prompt_on_back_press), false);
            if(!exitWithoutPromptOnBackPress) {
                new AlertDialog.Builder(this)
                .SetTitle(GetString(Resource.String.label_exit_prompt_title))
                .SetMessage(GetString(Resource.String.label_exit_prompt_message))
                .SetIcon(Resource.Drawable.ic_dialog_alert_question)
                .SetPositiveButton(GetString(Resource.String.label_exit_prompt_positive), (a,b) => base.OnBackPressed())
                .SetNegativeButton(GetString(Resource.String.label_exit_prompt_negative), (a,b) => {})
                .Show();
            } else {
                base.OnBackPressed();
            }
        }

        void SaveMapState() {
            // save runcount, lat, long to settings
            ISharedPreferences preferences = PreferenceManager.GetDefaultSharedPreferences(Application);
            if(preferences.GetBoolean(GetString(Resource.String.pref_key_save_map_state), false) == true) {
                // Asks the page for its state through a JavaScript call. After the fixed 500 ms
                // wait, whatever text sits in the hidden TextView is taken as the answer.
                webview.LoadUrl(GetString(Resource.String.js_javascript_call_to_get_state));
                // Fetch latitude & longitude 500ms later
                SystemClock.Sleep(500);//miliseconds
                // Exactly three comma-separated fields are needed. For example, "3,51.4,-0.4"
                // stores run count 3, latitude 51.4 and longitude -0.4. Any other count leaves the
                // stored values unchanged; empty text splits into one part.
                var parts = textviewHiddenJavascript.Text.Split(new char[]{','});
                if(parts.Length == 3) {
                    ISharedPreferencesEditor editor = preferences.Edit();
                    editor.PutString(GetString(Resource.String.pref_key_runcount), parts[0]);
                    editor.PutString(GetString(Resource.String.pref_key_latitude), parts[1]);
                    editor.PutString(GetString(Resource.String.pref_key_longitude), parts[2]);
                    // Commit writes synchronously, so the values are stored before OnStop returns.
                    editor.Commit();
                }
            }
        }

        /// <summary>
        /// Called from OnCreate and after every configuration change. Only the first call creates
        /// the WebView, progress dialog, client and JavaScript interface (when webview is null).
        /// Later calls just move the existing views into the new layout's placeholders.
        /// </summary>
        void InitUI() {
            webviewPlaceholder                                 = FindViewById<FrameLayout>(Resource.Id.webview_placeholder);
            textviewPlaceholder                                = FindViewById<FrameLayout>(Resource.Id.textview_placeholder);
            // Runs every time because each SetContentView inflates new button instances, which
            // need fresh handlers and fresh lists.
            SetupButtons();
            if(webview == null) {
                webview                                        = new WebView(this);
                Globals.webview                                = webview;
                webview.LayoutParameters                       = new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);
                webview.ScrollBarStyle                         = ScrollbarStyles.OutsideInset;//removes horizontal padding between map "tiles" on Android 3+
                //
                if(progressDialog != null && progressDialog.IsShowing) {
                    progressDialog.Dismiss();
                }
                progressDialog                                 = new ProgressDialog(this);
                progressDialog.SetProgressStyle(ProgressDialogStyle.Spinner);
                progressDialog.Indeterminate                   = true;
                progressDialog.SetTitle(GetString(Resource.String.label_loading));
                progressDialog.SetMessage(GetString(Resource.String.message_please_wait));
                // The client receives the same progress dialog that LoadMainURL shows, plus the
                // Application.
                var wvc                                        = new QuickPlanWebViewClient(this);
                wvc.ProgressDialogLoading                      = progressDialog;
                wvc.application                                = Application;
                webview.SetWebViewClient(wvc);
                //
                textviewHiddenJavascript                       = new TextView(this);
                textviewHiddenJavascript.LayoutParameters      = new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);
                Globals.HiddenJavascriptTextView               = textviewHiddenJavascript;
                //
                const string jsInterfaceClass = "com/valletix/jsinterface/JSInterface";
                // The interface object is a Java class looked up by its JNI name and built with
                // its no-argument constructor. SetTextView gives it the hidden TextView before the
                // object is registered with the WebView.
                var cls                       = JNIEnv.FindClass(jsInterfaceClass);
                var constructorId             = JNIEnv.GetMethodID(cls, "<init>", "()V");
                var methodId                  = JNIEnv.GetMethodID(cls, "SetTextView", "(Landroid/widget/TextView;)V");
                nint objRef                   = JNIEnv.NewObject(cls, constructorId);
                JNIEnv.CallVoidMethod(objRef, methodId, new JValue(textviewHiddenJavascript));
                // TransferLocalRef hands ownership of the local JNI reference to the managed
                // wrapper. Page script reaches the object under the name "Android".
                webview.AddJavascriptInterface(new Java.Lang.Object(objRef, JniHandleOwnership.TransferLocalRef), "Android");
                // Enable Javascript
                webview.Settings.JavaScriptEnabled             = true;
                //
                ToggleLeftButtons(true, false);
                LoadMainURL();
            }
            // On later calls, OnConfigurationChanged has already removed these views from the old
            // placeholders. Adding a view that still has a parent throws, so that removal has to
            // happen first.
            webviewPlaceholder.AddView(webview);
            textviewPlaceholder.AddView(textviewHiddenJavascript);
            Globals.SetSaveDeleteButtonStates(this);
            // Every InitUI shows the placeholder graph; OnConfigurationChanged fetches the real
            // graph again afterwards when waypoints exist.
            BlankOutProfileGraph();
        }

        public override void OnConfigurationChanged(Android.Content.Res.Configuration newConfig) {
            // Work around for losing WebView state with orientation changes
            // Reference: http://stackoverflow.com/questions/3071868/webview-state-lost-after-screen-orientation-changes
            var wasLeftButtonsVisible  = buttonListLeft[0].Visibility  == ViewStates.Visible;
            var wasRightButtonsVisible = buttonListRight[0].Visibility == ViewStates.Visible;
            if(webview != null) {
                // Detaching from the old placeholders lets InitUI add the same views to the new
                // layout.
                webviewPlaceholder.RemoveView(webview);
                textviewPlaceholder.RemoveView(textviewHiddenJavascript);
            }
            base.OnConfigurationChanged(newConfig); //This is the default clean up for null'ing Control references
            // Set our view from the "main" layout resource
            SetContentView (Resource.Layout.Main);
            InitUI();
            //
            if(wasLeftButtonsVisible) {
                ToggleLeftButtons(true, false);
            } else if(wasRightButtonsVisible) {
                ToggleRightButtons(true, false);
            }
            //
            if(wasProfileVisible) {
                var graph                     = FindViewById<ImageView>(Resource.Id.graph);
                graph.Visibility              = ViewStates.Visible;
            }
            // The graph is fetched again only when the cached waypoint text is longer than 10
            // characters. The cached value is used as is, without calling RefreshLatestWaypoints.
            if(!string.IsNullOrEmpty(Globals.LatestWaypoints) && Globals.LatestWaypoints.Length > 10) {
                RefreshProfileGraph();
            }
        }

        void SetupButtons() {
            buttonListLeft                                  = new List<ImageButton>();
            var button                                      = FindViewById<ImageButton>(Resource.Id.maps);
            button.SetAlpha(Resources.GetInteger(Resource.Integer.alpha_level));
            // Opening the left panel force-hides the right one, so these two buttons keep at most
            // one panel open.
            button.Click                                   += (sender, e) => {
                ToggleRightButtons(false, true);
                ToggleLeftButtons();
            };
            // BUTTON: Clear
            button                                          = FindViewById<ImageButton>(Resource.Id.clear);
            // Cleanup disables both save and delete, and then delete is re-enabled here. The net
            // result is save disabled and delete enabled, after the page has been asked to
            // redisplay its waypoints.
            button.Click                                   += (sender, e) => {
                CleanupAfterFlightplanDeleteRequest();
                ToggleLeftButtons(false, true);
                webview.LoadUrl(GetString(Resource.String.js_call_display_waypoints));
                // Enable buttons and reload url/js page
                Globals.ButtonDeleteFlightplanEnabled = true;
                Globals.SetSaveDeleteButtonStates(this);
            };
            // Clear is the first entry in the left list, so its visibility decides which way
            // ToggleLeftButtons goes.
            buttonListLeft.Add(button);
            // BUTTON: Flightplan save
            button                                          = FindViewById<ImageButton>(Resource.Id.flightplan_save);
            button.Click                                   += (sender, e) => SaveFlightplan();
            buttonListLeft.Add(button);
            // BUTTON: Flightplan delete
            button                                          = FindViewById<ImageButton>(Resource.Id.flightplan_delete);
            button.Click                                   += (sender, e) => DeleteFlightplan();
            buttonListLeft.Add(button);
            // BUTTON: Waypoints
            button                                          = FindViewById<ImageButton>(Resource.Id.waypoints);
            button.Click                                   += (sender, e)=> {
                // Waypoints are refreshed before the check. Null or fewer than 10 characters shows
                // a toast instead of opening the list.
                Globals.RefreshLatestWaypoints();
                if(string.IsNullOrEmpty(Globals.LatestWaypoints) || Globals.LatestWaypoints.Length < 10) {
                    Toast.MakeText(this, GetString(Resource.String.toast_no_waypoints_available), ToastLength.Long).Show();
                } else {
                    StartActivityForResult(typeof(Waypoints), Resources.GetInteger(Resource.Integer.requestCode_Waypoints));
                }
            };
            buttonListLeft.Add(button);
            // BUTTON: Profile
            button                                          = FindViewById<ImageButton>(Resource.Id.profile);
            button.Click                                   += (sender, e) => ToggleProfileGraph();
            buttonListLeft.Add(button);
            // BUTTON: Airport Search
            button                                          = FindViewById<ImageButton>(Resource.Id.airport_search);
            button.Click                                   += (sender, e) => SearchAirport();
            buttonListLeft.Add(button);
            // RADAR
            button                                          = FindViewById<ImageButton>(Resource.Id.radar);
            button.Click                                   += (sender, e) => webview.LoadUrl(GetString(Resource.String.js_javascript_open_radar_layer));
            buttonListLeft.Add(button);
            // HEATMAP
            button                                          = FindViewById<ImageButton>(Resource.Id.heatmap);
            button.Click                                   += (sender, e) => webview.LoadUrl(GetString(Resource.String.js_javascript_toggle_heatmap_layer));
            buttonListLeft.Add(button);
            // BUTTON: SimBrief (Compose)
            button                                          = FindViewById<ImageButton>(Resource.Id.simbrief);
            // This button is not added to buttonListLeft; ToggleLeftButtons sets its visibility
            // separately. The URL opens in whatever app handles ActionView.
            button.Click                                   += (object sender, EventArgs e) => {
                var url    = Globals.ValleTixJson.FetchValue(this, GetString(Resource.String.html_simbrief_compose));
                var intent = new Intent(Intent.ActionView, Android.Net.Uri.Parse(url));
                this.StartActivity(intent);
            };
            // ------------------------------------------------------------------
            buttonListRight                                 = new List<ImageButton>();
            // The settings toggle is not in the right list either, and opening the right panel
            // force-hides the left one.
            button                                          = FindViewById<ImageButton>(Resource.Id.settings);
            button.SetAlpha(Resources.GetInteger(Resource.Integer.alpha_level));
            button.Click                                   += (sender, e) => {
                ToggleLeftButtons(false, true);
                ToggleRightButtons();
            };
            // BUTTON: Settings
            button                                         = FindViewById<ImageButton>(Resource.Id.preferences);
            button.Click                                  += (sender, e) => StartActivity(typeof(Preferences));
            // Preferences is the first entry in the right list, so its visibility decides the
            // right panel's toggle direction.
            buttonListRight.Add(button);
            // BUTTON: Reload page
            button                                         = FindViewById<ImageButton>(Resource.Id.reload);
            button.Click                                  += (sender, e) => ReloadMap();
            buttonListRight.Add(button);
            // BUTTON: Flightplans list
            button                                          = FindViewById<ImageButton>(Resource.Id.flightplans);
            // Flightplans, Navaids and Waypoints are started for a result so that OnActivityResult
            // can react. Weather is too, while map types and chart types are plain starts.
            button.Click                                   += (sender, e) => StartActivityForResult(typeof(Flightplans), Resources.GetInteger(Resource.Integer.requestCode_Flightplans));
            buttonListRight.Add(button);
            // BUTTON: Maps
            button                                          = FindViewById<ImageButton>(Resource.Id.map_types);
            button.Click                                   += (sender, e) => StartActivity(typeof(MapTypes));
            buttonListRight.Add(button);
            // BUTTON: Charts
            button                                          = FindViewById<ImageButton>(Resource.Id.chart_types);
            button.Click                                   += (sender, e) => StartActivity(typeof(ChartTypes));
            buttonListRight.Add(button);
            // BUTTON: Navaids
            button                                          = FindViewById<ImageButton>(Resource.Id.toggle_navaids);
            button.Click                                   += (sender, e) => StartActivityForResult(typeof(Navaids), Resources.GetInteger(Resource.Integer.requestCode_Navaids));
            buttonListRight.Add(button);
            // BUTTON: Weather
            button                                          = FindViewById<ImageButton>(Resource.Id.toggle_weather);
            button.Click                                   += (sender, e) => StartActivityForResult(typeof(Weather), Resources.GetInteger(Resource.Integer.requestCode_Weather));
            buttonListRight.Add(button);
        }

        /// <summary>
        /// forceShow wins over forceHide. With neither set, the panel flips according to the first
        /// button: Invisible means show all, and any other state means hide all. The simbrief
        /// button is hidden first and shown again only if the panel ends up visible and the
        /// preference (default true) allows it.
        /// </summary>
        void ToggleLeftButtons(Boolean forceShow = false, Boolean forceHide = false) {
            var buttonList            = buttonListLeft;
            // Hide the simbrief button:
            var simbriefButton        = FindViewById<ImageButton>(Resource.Id.simbrief);
            simbriefButton.Visibility = ViewStates.Invisible;

            if(forceShow) {
                foreach(var button in buttonList) {
                    button.Visibility = ViewStates.Visible;
                }
            } else if(forceHide) {
                foreach(var button in buttonList) {
                    button.Visibility = ViewStates.Invisible;
                }
            } else if(buttonList[0].Visibility == ViewStates.Invisible) {
                foreach(var button in buttonList) {
                    button.Visibility = ViewStates.Visible;
                }
            } else {
                foreach(var button in buttonList) {
                    button.Visibility = ViewStates.Invisible;
                }
            }

            if(buttonList[0].Visibility == ViewStates.Visible) {
                ISharedPreferences preferences = PreferenceManager.GetDefaultSharedPreferences(Application);
                if(preferences.GetBoolean(GetString(Resource.String.pref_key_show_simbrief_plan), true)) {
                    simbriefButton.Visibility = ViewStates.Visible;
                }
            }
        }

        /// <summary>
        /// Works the same way as ToggleLeftButtons, with no extra button to manage.
        /// </summary>
        void ToggleRightButtons(Boolean forceShow=false, Boolean forceHide=false) {
            var buttonList        = buttonListRight;
            if(forceShow) {
                foreach(var button in buttonList) {
                    button.Visibility = ViewStates.Visible;
                }
            } else if(forceHide) {
                foreach(var button in buttonList) {
                    button.Visibility = ViewStates.Invisible;
                }
            } else if(buttonList[0].Visibility == ViewStates.Invisible) {
                foreach(var button in buttonList) {
                    button.Visibility = ViewStates.Visible;
                }
            } else {
                foreach(var button in buttonList) {
                    button.Visibility = ViewStates.Invisible;
                }
            }
        }

        /// <summary>
        /// Shows a progress dialog, inflates the save view with the default name, and creates the
        /// save dialog without showing it. All three are passed to SaveFlightplanTask1.
        /// </summary>
        void SaveFlightplan() {
            var progress                  = ProgressDialog.Show(this, GetString(Resource.String.title_savingflightplan), GetString(Resource.String.message_please_wait));
            var factoryInflater           = LayoutInflater.From(this);
            FlightplanSaveView            = factoryInflater.Inflate(Resource.Layout.dialog_flightplan_save, null);
            // Set default name of flightplan textview
            var displayname               = FlightplanSaveView.FindViewById<TextView>(Resource.Id.flightPlanName);
            displayname.Text              = GetString(Resource.String.default_flightplan_name);

            var builder                   = new AlertDialog.Builder(this);
            builder.SetTitle(GetString(Resource.String.title_saveflightplan));
            builder.SetIcon(Resource.Drawable.ic_dialog_alert_info);
            builder.SetView(FlightplanSaveView);
            builder.SetPositiveButton(GetString(Resource.String.label_ok), SaveFlightplanClicked);
            builder.SetNegativeButton(GetString(Resource.String.label_okcancel_prompt_negative), CancelSaveFlightplanClicked);
            FlightplanSaveDialog          = builder.Create();

            new SaveFlightplanTask1(this, GetString(Resource.String.flightplanserverdbfetchurlkey), FlightplanSaveView, progress, FlightplanSaveDialog).Execute();
        }

        void SaveFlightplanClicked(Object sender, DialogClickEventArgs e) {
            // Remember the chosen plan type: SaveFlightplanTask1 selects it on the next save
            var spinner                     = FlightplanSaveView.FindViewById<Spinner>(Resource.Id.flightPlanTypeSpinner);
            ISharedPreferencesEditor editor = PreferenceManager.GetDefaultSharedPreferences(Application).Edit();
            editor.PutString(GetString(Resource.String.PrefStatePlanTypeSpinner), spinner.SelectedItemPosition.ToString());
            editor.Commit();
            // Waypoints are refreshed just before SaveFlightplanTask2, so the task receives the
            // current route text.
            Globals.RefreshLatestWaypoints();
            new SaveFlightplanTask2(this, GetString(Resource.String.flightplanserverdbfetchurlkey), FlightplanSaveView, FlightplanSaveDialog, Globals.LatestWaypoints).Execute();
        }

        /// <summary>
        /// Needs no code, because the AlertDialog closes itself when a button is pressed.
        /// </summary>
        void CancelSaveFlightplanClicked(Object sender, DialogClickEventArgs e) {
        }

        /// <summary>
        /// Shared by Clear, the delete confirmation and Reload. It sends two JavaScript calls that
        /// clear the page's waypoints and routes, disables both save and delete, and blanks the
        /// graph.
        /// </summary>
        void CleanupAfterFlightplanDeleteRequest() {
            // Clear waypoints
            webview.LoadUrl(GetString(Resource.String.js_javascript_delete_waypoints));
            webview.LoadUrl(GetString(Resource.String.js_javascript_routectrl_removeall));
            //
            Globals.ButtonDeleteFlightplanEnabled     = false;
            Globals.ButtonSaveFlightplanEnabled       = false;
            Globals.SetSaveDeleteButtonStates(this);
            BlankOutProfileGraph();
        }

        void DeleteFlightplan() {
            // Nothing is deleted unless the user confirms; only the "yes" button runs the cleanup.
            new AlertDialog.Builder(this)
            .SetTitle(GetString(Resource.String.label_deleteflightplan_prompt_title))
            .SetMessage(GetString(Resource.String.label_exit_prompt_message))
            .SetIcon(Resource.Drawable.ic_dialog_alert_warning)
            .SetPositiveButton(GetString(Resource.String.yes), (a,b) => { CleanupAfterFlightplanDeleteRequest(); })
            .SetNegativeButton(GetString(Resource.String.label_okcancel_prompt_negative), (a,b) => {})
            .Show();
        }

        void ReloadMap() {
            new AlertDialog.Builder(this)
            .SetTitle(GetString(Resource.String.label_reload_prompt_title))
            .SetMessage(GetString(Resource.String.label_exit_prompt_message))
            .SetIcon(Resource.Drawable.ic_dialog_alert_hand)
            .SetPositiveButton(GetString(Resource.String.label_proceed), (a,b) => { LoadMainURL(); CleanupAfterFlightplanDeleteRequest(); })
            .SetNegativeButton(GetString(Resource.String.label_okcancel_prompt_negative), (a,b) => {})
            .Show();
        }

        string GetFavouriteIcao() {
            ISharedPreferences preferences = PreferenceManager.GetDefaultSharedPreferences(Application);
            // Falls back to the label_EGLL text when no favourite is stored. The value is trimmed
            // and upper-cased, so " kjfk" is returned as "KJFK".
            return preferences.GetString(GetString(Resource.String.favourite_airport_icao), GetString(Resource.String.label_EGLL)).Trim().ToUpper();
        }

        void SaveFavouriteIcao(String icao) {
            // Null or empty input returns early, so an existing favourite is never overwritten
            // with blank text.
            if(string.IsNullOrEmpty(icao)) {
                return;
            }
            icao                           = icao.Trim().ToUpper();
            ISharedPreferences preferences = PreferenceManager.GetDefaultSharedPreferences(Application);
            ISharedPreferencesEditor editor = preferences.Edit();
            editor.PutString(GetString(Resource.String.favourite_airport_icao), icao);
            editor.Commit();
        }

        void SearchAirport() {
            var factoryInflater           = LayoutInflater.From(this);
            AirportSearchView             = factoryInflater.Inflate(Resource.Layout.dialog_airport_search, null);
            // Instruction text
            TextView instructiontextview  = AirportSearchView.FindViewById<TextView>(Resource.Id.displayname);
            instructiontextview.Text      = GetString(Resource.String.label_dialog_airport_search_instruction);
            // Save the value of the edit text box - Saving the valid ICAO code
            CheckBox checkbox             = AirportSearchView.FindViewById<CheckBox>(Resource.Id.checkBox1);
            checkbox.Text                 = GetString(Resource.String.label_dialog_airport_icao_save);
            //
            var builder                   = new AlertDialog.Builder(this);
            builder.SetTitle(GetString(Resource.String.title_searchairport));
            builder.SetIcon(Resource.Drawable.ic_dialog_alert_map);
            builder.SetView(AirportSearchView);
            builder.SetPositiveButton(GetString(Resource.String.label_search), SearchAirportOKClicked);
            builder.SetNegativeButton(GetString(Resource.String.label_okcancel_prompt_negative), SearchAirportCancelClicked);

            // The neutral button's caption is the favourite ICAO as read when the dialog is built.
            builder.SetNeutralButton(GetFavouriteIcao(), SearchAirportFavouriteClicked);
            AirportSearchDialog           = builder.Create();
            AirportSearchDialog.Show();
        }

        private void SearchAirportOKClicked(object sender, DialogClickEventArgs e) {
            if(AirportSearchDialog != null) {
                // The edit text is found through the dialog and the checkbox through
                // AirportSearchView; both come from the same inflated view.
                var textEdit              = (EditText)AirportSearchDialog.FindViewById(Resource.Id.editText1);
                var icao                  = textEdit.Text.Trim().ToUpper();
                //
                if(!string.IsNullOrEmpty(icao)) {
                    // Determine if the save checkbox was checked - Save the entry in this case
                    CheckBox checkbox     = AirportSearchView.FindViewById<CheckBox>(Resource.Id.checkBox1);
                    if(checkbox.Checked) {
                        SaveFavouriteIcao(icao);
                    }
                    webview.LoadUrl(string.Format(GetString(Resource.String.js_javascript_search_airport), icao));
                }
            }
        }

        private void SearchAirportFavouriteClicked(object sender, DialogClickEventArgs e) {
            var icao                      = GetFavouriteIcao();
            // A favourite equal to the default label_EGLL text counts as unset, so the neutral
            // button does nothing in that case.
            if(icao != GetString(Resource.String.label_EGLL) && !string.IsNullOrEmpty(icao)) {
                webview.LoadUrl(string.Format(GetString(Resource.String.js_javascript_search_airport), icao));
            }
        }

        private void SearchAirportCancelClicked(object sender, DialogClickEventArgs e) {
        }

        protected override void OnActivityResult(int requestCode, Result resultCode, Intent data) {
            base.OnActivityResult(requestCode, resultCode, data);
            // Request codes are compared against the same integer resources that were passed to
            // StartActivityForResult.
            if(requestCode == Resources.GetInteger(Resource.Integer.requestCode_Navaids)) {
                // Navaid and weather settings are reapplied whatever the result code; the created
                // instances are not kept.
                new HideShowNavaids(Application, webview);
            } else if(requestCode == Resources.GetInteger(Resource.Integer.requestCode_Weather)) {
                new HideShowWeather(Application, webview);
            } else if(requestCode == Resources.GetInteger(Resource.Integer.requestCode_Flightplans)) {
                // After a flightplan is loaded, delete is enabled, save is disabled and the graph
                // is fetched for the new route.
                if(resultCode == Result.Ok) {
                    Globals.ButtonDeleteFlightplanEnabled = true;
                    Globals.ButtonSaveFlightplanEnabled   = false;
                    Globals.SetSaveDeleteButtonStates(this);
                    RefreshProfileGraph();
                }
            } else if(requestCode == Resources.GetInteger(Resource.Integer.requestCode_Waypoints)) {
                if(resultCode == Result.Ok) {
                    // Refresh profile graph
                    if(data.GetIntExtra("altchanged", 0) == 1) {
                        RefreshProfileGraph();
                    }
                    if(data.GetIntExtra("clicked", 0) == 1) {
                        // A waypoint was clicked
                        try {
                            // A missing latlon array, or one with fewer than two entries, throws,
                            // and the catch skips the jump.
                            var latlon  = data.GetStringArrayExtra("latlon");
                            webview.LoadUrl(string.Format(GetString(Resource.String.js_javascript_goto_waypoint), latlon[0], latlon[1]));
                        } catch(Exception) {
                        }
                    }
                }
            }
        }

        void ToggleProfileGraph() {
            var graph                     = FindViewById<ImageView>(Resource.Id.graph);
            // Only Invisible counts as hidden, so any other state hides the graph. The result is
            // stored for OnConfigurationChanged.
            if(graph.Visibility == ViewStates.Invisible) {
                graph.Visibility          = ViewStates.Visible;
            } else {
                graph.Visibility          = ViewStates.Invisible;
            }
            wasProfileVisible             = graph.Visibility == ViewStates.Visible;
        }

        public void BlankOutProfileGraph() {
            var display                   = WindowManager.DefaultDisplay;
            var graph                     = FindViewById<ImageView>(Resource.Id.graph);
            // The bitmap is as wide as the display and as tall as width times
            // ProfileGraphHeightRatio. For example, a width of 1080 with a ratio of 0.25 gives 270
            // pixels.
            var bitmap                    = Bitmap.CreateBitmap(display.Width, (int) (display.Width*Globals.ProfileGraphHeightRatio), Bitmap.Config.Argb8888);
            bitmap.EraseColor(Color.DarkBlue);
            var canvas                    = new Canvas(bitmap);
            var paint                     = new Paint(PaintFlags.AntiAlias);
            paint.Color                   = Color.White;
            paint.TextSize                = Resources.GetDimensionPixelSize(Resource.Dimension.title);
            var r                         = new Rect();
            var text                      = GetString(Resource.String.label_Profile_section_is_hidden);
            paint.GetTextBounds(text, 0, text.Length, r);
            // Centres the text using integer division. For example, a 1080-pixel bitmap with
            // 400-pixel-wide text gives cx = 540 - 200 = 340. DrawText treats cy as the baseline.
            var cx                        = bitmap.Width  / 2 - r.Width() / 2;
            var cy                        = bitmap.Height / 2 - r.Height() / 2;
            canvas.DrawText(text, cx, cy, paint);
            //
            graph.SetAlpha(140);
            graph.SetImageBitmap(bitmap);
        }

        /// <summary>
        /// Attaches the completion handler, refreshes the waypoints, and then POSTs them as UTF-8
        /// to a URL built from the display width, the graph height and the saved altitude. The
        /// handler does all UI work through RunOnUiThread.
        /// </summary>
        public void RefreshProfileGraph() {
            webclientProfileGraph         = new WebClient();
            // WebClient Event completed
            webclientProfileGraph.UploadDataCompleted += (object sender, UploadDataCompletedEventArgs e) => {
                // An error, or a response shorter than ProfileGraphMinGraphSize bytes, counts as
                // no graph. The || keeps e.Result from being read after a failure, because reading
                // Result on a failed operation throws.
                if(e.Error != null || e.Result.Length < Globals.ProfileGraphMinGraphSize) {
                    // Hide progress bar
                    RunOnUiThread(() => { progressBar.Visibility = ViewStates.Invisible; BlankOutProfileGraph();});
                    return;
                }
                RunOnUiThread(() => { // Only the code on the UI thread can affect the UI; this works around the problem that we were getting messages like: Cross-thread operation not valid
                        // Convert FileData to Bitmap and display
                        var bitmap            = BitmapFactory.DecodeByteArray (e.Result, 0, e.Result.Length);
                        var graph             = FindViewById<ImageView>(Resource.Id.graph);
                        graph.SetAlpha(Globals.ProfileGraphAlpha);
                        graph.SetImageBitmap(bitmap);
                        // Hide progress bar
                        progressBar.Visibility    = ViewStates.Invisible;
                });
            };
            Globals.RefreshLatestWaypoints();
            // Under 10 characters returns before any upload. The handler is attached but never
            // fires, and the progress bar is left as it was.
            if(Globals.LatestWaypoints.Length < 10) {
                return;
            }
            // WebClient with POST data
            var utf8Encoding               = new UTF8Encoding();
            var content                    = utf8Encoding.GetBytes(Globals.LatestWaypoints);
            var preferences                = PreferenceManager.GetDefaultSharedPreferences(Application);
            // Falls back to 5500 when no altitude has been stored.
            var altitude                   = preferences.GetInt(GetString(Resource.String.PrefKeyWaypointAltitude), 5500);
            var display                    = WindowManager.DefaultDisplay;
            var url  = Globals.ValleTixJson.FetchValue(this, GetString(Resource.String.html_profile_graph_url));
            // The placeholders take width, height and altitude in that order. For example, width
            // 1080, ratio 0.25 and the default altitude give 1080, 270 and 5500.
            var uri  = string.Format(url, display.Width, (int) (display.Width*Globals.ProfileGraphHeightRatio), altitude);
            progressBar                    = FindViewById<ProgressBar>(Resource.Id.profileprogressbar);
            var graph                      = FindViewById<ImageView>(Resource.Id.graph);
            // The bar is shown only when the graph is visible; a hidden graph is still updated,
            // just without the bar.
            if(graph.Visibility == ViewStates.Visible) {
                progressBar.Visibility     = ViewStates.Visible;
            }
            webclientProfileGraph.UploadDataAsync(new System.Uri(uri), content);
        }
    }
}
