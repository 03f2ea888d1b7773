/*
 * Drives the Main screen through its buttons, dialogs, page callbacks, back key, stop and
 * rotation. It checks the commands loaded into the map, the panel and button states, the profile
 * graph bitmap and the stored preferences. Small helpers read view state, and they wrap each
 * dialog press or navigation with a wait that must report the device idle. Many checks count the
 * loaded URLs before an action and compare only those loaded after it, so commands from earlier
 * page loads don't matter.
 */
using System.IO;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Preferences;
using Android.Views;
using Android.Widget;
using QuickPlan.Source;
using Xunit;

namespace QuickPlan.Tests
{
    public class MainTests : AppTest
    {
        /// <summary>
        /// Each entry is lat, lon, name, a type number, leg distance, true heading, magnetic
        /// heading and an empty field.
        /// </summary>
        const string Route = @"[[51.4775,-0.4614,""EGLL"",400,""0"",""0"",""0"",""""],[51.1622,1.3597,""DVR"",200,""80.3"",""101"",""104"",""""],[40.6398,-73.7789,""KJFK"",400,""3000"",""270"",""283"",""""]]";

        string Last => Map.LoadedUrls.Last();

        /// <summary>
        /// True only for Visible; Gone and Invisible both count as hidden.
        /// </summary>
        bool Shows(int id) => Find<View>(id).Visibility == ViewStates.Visible;

        // left panel, simbrief button, right panel
        (bool, bool, bool) Panels() => (Shows(Resource.Id.clear), Shows(Resource.Id.simbrief), Shows(Resource.Id.preferences));

        ImageView Graph => Find<ImageView>(Resource.Id.graph);

        /// <summary>
        /// A blanked graph is a new bitmap carrying just the profile-hidden label, so the old
        /// bitmap is passed in to prove it was replaced.
        /// </summary>
        void AssertBlank(Android.Graphics.Bitmap before)
        {
            Assert.NotSame(before, Graph.ImageBitmap);
            Assert.Equal(new[] { S(Resource.String.label_Profile_section_is_hidden) }, Graph.ImageBitmap.DrawnTexts);
        }

        /// <summary>
        /// Enabled and Clickable are checked together, so a button half enabled fails.
        /// </summary>
        void AssertSaveDelete(bool save, bool delete)
        {
            View s = Find<View>(Resource.Id.flightplan_save), d = Find<View>(Resource.Id.flightplan_delete);
            Assert.Equal((save, save, delete, delete), (s.Enabled, s.Clickable, d.Enabled, d.Clickable));
        }

        /// <summary>
        /// The navigation must let the device's queued work drain; RunUntilIdle returning false
        /// fails here.
        /// </summary>
        void Navigate(string url)
        {
            Map.Navigate(url);
            Assert.True(Device.RunUntilIdle());
        }

        void Press(DialogButtonType button)
        {
            TopDialog.Press(button);
            Assert.True(Device.RunUntilIdle());
        }

        string[] UrlsAfter(int count) => Map.LoadedUrls.Skip(count).ToArray();

        [Fact]
        public void MapsAndSettingsSwapThePanelsAndSimbriefShowsWithTheLeftOneWhileItsPreferenceIsOn()
        {
            LaunchMain();
            // At launch the left panel and its Simbrief button show. Maps and settings then swap
            // the panels, and pressing the open panel's own button again closes it.
            Assert.Equal((true, true, false), Panels());
            Click(Resource.Id.settings);
            Assert.Equal((false, false, true), Panels());
            Click(Resource.Id.maps);
            Assert.Equal((true, true, false), Panels());
            Click(Resource.Id.maps);
            Assert.Equal((false, false, false), Panels());
            Click(Resource.Id.settings);
            // Settings twice from nothing opens and then closes the right panel.
            Click(Resource.Id.settings);
            Assert.Equal((false, false, false), Panels());

            // The preference changes while both panels are shut; the next maps click reads it and
            // keeps the Simbrief button hidden.
            SetPreferences(e => e.PutBoolean(S(Resource.String.pref_key_show_simbrief_plan), false));
            Click(Resource.Id.maps);
            Assert.Equal((true, false, false), Panels());

            Click(Resource.Id.simbrief);
            // The Simbrief button hands the system an ACTION_VIEW intent with the compose page
            // address.
            var intent = Assert.Single(Device.ViewIntents);
            Assert.Equal(Intent.ActionView, intent.Action);
            Assert.Equal(Services.Prefix + "simbrief/compose", intent.Data.ToString());
        }

        [Fact]
        public void RadarAndHeatmapLoadTheirCommands()
        {
            LaunchMain();
            Click(Resource.Id.radar);
            Assert.Equal(S(Resource.String.js_javascript_open_radar_layer), Last);
            Click(Resource.Id.heatmap);
            Assert.Equal(S(Resource.String.js_javascript_toggle_heatmap_layer), Last);
        }

        [Fact]
        public void ClearRemovesTheRouteHidesTheLeftPanelBlanksTheGraphAndSetsTheButtons()
        {
            LaunchMain();
            // Save is enabled first so Clear can be seen turning it off while delete ends up
            // enabled.
            Navigate(S(Resource.String.flightplan_callback_enablesavebutton));
            var graph = Graph.ImageBitmap;
            var count = Map.LoadedUrls.Count;

            Click(Resource.Id.clear);

            // Clear loads three commands in this order: delete the waypoints, remove all route
            // control items, then display the waypoints again.
            Assert.Equal(new[] { S(Resource.String.js_javascript_delete_waypoints), S(Resource.String.js_javascript_routectrl_removeall), S(Resource.String.js_call_display_waypoints) }, UrlsAfter(count));
            Assert.Equal((false, false, false), Panels());
            AssertBlank(graph);
            AssertSaveDelete(false, true);
        }

        [Fact]
        public void DeleteFlightplanAsksFirstAndClearsOnlyOnYes()
        {
            LaunchMain();
            Navigate(S(Resource.String.flightplan_callback_enabledeletebutton));
            var graph = Graph.ImageBitmap;
            var count = Map.LoadedUrls.Count;

            Click(Resource.Id.flightplan_delete);
            Assert.Equal(S(Resource.String.label_deleteflightplan_prompt_title), TopDialog.TitleText);
            // No keeps everything as it was: no command, buttons unchanged and the same graph
            // bitmap.
            Press(DialogButtonType.Negative);
            Assert.Empty(UrlsAfter(count));
            AssertSaveDelete(false, true);
            Assert.Same(graph, Graph.ImageBitmap);

            Click(Resource.Id.flightplan_delete);
            Press(DialogButtonType.Positive);
            // Yes loads the same first two commands as Clear, without the display step, and
            // disables both buttons.
            Assert.Equal(new[] { S(Resource.String.js_javascript_delete_waypoints), S(Resource.String.js_javascript_routectrl_removeall) }, UrlsAfter(count));
            AssertSaveDelete(false, false);
            AssertBlank(graph);
        }

        [Fact]
        public void ReloadMapAsksThenLoadsTheMapAgainAndClears()
        {
            LaunchMain();
            var count = Map.LoadedUrls.Count;
            Click(Resource.Id.reload);
            Assert.Equal(S(Resource.String.label_reload_prompt_title), TopDialog.TitleText);
            Press(DialogButtonType.Positive);
            // Yes reloads the launch address and then clears. Only the first three URLs are
            // compared because the new page load may add more.
            Assert.Equal(new[] { Map.LoadedUrls[0], S(Resource.String.js_javascript_delete_waypoints), S(Resource.String.js_javascript_routectrl_removeall) }, UrlsAfter(count).Take(3));
            Assert.Empty(Device.Dialogs);
        }

        [Fact]
        public void PreferencesOpenWithTheVersionHoldTheKeysTheCodeReadsAndMainReadsWhatIsSetThere()
        {
            LaunchMain();
            Click(Resource.Id.preferences);
            var screen = Assert.IsType<Preferences>(Device.CurrentActivity);
            // The title's version comes from versionName in the manifest copied beside the test
            // assembly.
            var manifest = File.ReadAllText(Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "Properties", "AndroidManifest.xml"));
            var version = System.Text.RegularExpressions.Regex.Match(manifest, "versionName=\"([^\"]+)\"").Groups[1].Value;
            Assert.Equal($"QuickPlan Preferences (Version {version})", screen.Title);
            foreach (var key in new[] { Resource.String.pref_key_save_map_state, Resource.String.pref_key_show_simbrief_plan, Resource.String.exit_without_prompt_on_back_press, Resource.String.clearcache })
            {
                Assert.IsType<CheckBoxPreference>(screen.PreferenceScreen.FindPreference(S(key)));
            }
            var texts = new[] { Resource.String.favouriteSimbriefUsernameUrlEncoded, Resource.String.favourite_simbrief_userid, Resource.String.pref_key_rew_profile_height_in_pixels_new, Resource.String.prefcustomer_firstname, Resource.String.prefcustomer_email, Resource.String.prefcustomer_virtualairline }
                .Select(key => Assert.IsType<EditTextPreference>(screen.PreferenceScreen.FindPreference(S(key)))).ToArray();

            Device.Run(() =>
            {
                // The username again has spaces, which the map address drops.
                texts[0].Text = " joe ";
                texts[1].Text = "12345";
                texts[2].Text = "120";
            });
            screen.ClickPreference(S(Resource.String.pref_key_save_map_state));
            // Turning on exit without prompt lets the final back press close Main with no dialog.
            screen.ClickPreference(S(Resource.String.exit_without_prompt_on_back_press));
            Device.PressBack();
            Assert.IsType<Main>(Device.CurrentActivity);
            Click(Resource.Id.reload);
            Press(DialogButtonType.Positive);
            // Skip(1) steps over the launch address, so only the reload, which reads the
            // preferences again, can match.
            Assert.Contains(Services.Prefix + "map/cloudmade_leaflet.html?username=joe&userid=12345&runcount=&lat=&height=120&lon=", Map.LoadedUrls.Skip(1));
            Device.PressBack();
            Assert.Empty(Device.Activities);
        }

        [Fact]
        public void AirportSearchLoadsTheSearchSavesTheFavouriteAndTheNeutralButtonSearchesIt()
        {
            LaunchMain();
            AlertDialog Open()
            {
                Click(Resource.Id.airport_search);
                return TopDialog;
            }
            string Text(AlertDialog d, int id) => Device.Run(() => ((TextView)d.FindViewById(id)).Text);
            string Favourite(AlertDialog d) => Device.Run(() => d.GetButton((int)DialogButtonType.Neutral).Text);
            var search = S(Resource.String.js_javascript_search_airport);

            var dialog = Open();
            Assert.Equal(S(Resource.String.title_searchairport), dialog.TitleText);
            Assert.Equal(S(Resource.String.label_dialog_airport_search_instruction), Text(dialog, Resource.Id.displayname));
            Assert.Equal(S(Resource.String.label_dialog_airport_icao_save), Text(dialog, Resource.Id.checkBox1));
            // Before any favourite is saved, the neutral button shows the default label.
            Assert.Equal(S(Resource.String.label_EGLL), Favourite(dialog));
            void Search(AlertDialog d, string icao, bool save)
            {
                Device.Run(() =>
                {
                    ((EditText)d.FindViewById(Resource.Id.editText1)).Text = icao;
                    ((CheckBox)d.FindViewById(Resource.Id.checkBox1)).Checked = save;
                });
                Press(DialogButtonType.Positive);
            }

            // Lower case and a leading space come out as EGLL in the search command, and also in
            // the saved favourite because the box is checked.
            Search(dialog, " egll", true);
            Assert.Equal(string.Format(search, "EGLL"), Last);
            Assert.Equal("EGLL", Preferences.GetString(S(Resource.String.favourite_airport_icao), null));

            var count = Map.LoadedUrls.Count;
            Open();
            // A second dialog confirmed with nothing typed, and a neutral press at this point,
            // both load nothing.
            Press(DialogButtonType.Positive);
            Open();
            Press(DialogButtonType.Neutral);
            Assert.Empty(UrlsAfter(count));

            // A stored favourite with odd case and spacing shows uppercased and trimmed on the
            // neutral button, and an unchecked search leaves it unchanged.
            SetPreferences(e => e.PutString(S(Resource.String.favourite_airport_icao), "kjfk "));
            Search(Open(), "lfpg", false);
            Assert.Equal("KJFK", Favourite(Open()));
            Press(DialogButtonType.Neutral);
            Assert.Equal(new[] { string.Format(search, "LFPG"), string.Format(search, "KJFK") }, UrlsAfter(count));
        }

        [Fact]
        public void ProfileButtonTogglesTheGraphWhichShowsThePagesProfileAndBlanksOnAFailedOrShortReply()
        {
            LaunchMain();
            var update = S(Resource.String.flightplan_callback_updateprofileview);
            // At launch the graph holds only the hidden label.
            Assert.Equal(new[] { S(Resource.String.label_Profile_section_is_hidden) }, Graph.ImageBitmap.DrawnTexts);
            Click(Resource.Id.profile);
            Assert.True(Shows(Resource.Id.graph));
            Click(Resource.Id.profile);
            Assert.False(Shows(Resource.Id.graph));

            PageSays(Route);
            // The update callback makes Main ask the page for waypoints; with the route answered,
            // the graph becomes an 800 by 160 bitmap with no text drawn.
            Map.RequestResource("http://page/" + update);
            Assert.True(Device.RunUntilIdle());
            Assert.Equal(S(Resource.String.javascripturl_getwaypoints), Last);
            Assert.Equal((800, 160, 0), (Graph.ImageBitmap.Width, Graph.ImageBitmap.Height, Graph.ImageBitmap.DrawnTexts.Count));

            // The key document still answers; the profile graph replies too short (200), then fails (500).
            var status = 200;
            string posted = null;
            // The placeholders receive width, height and altitude, so 800x160a5500 shows the
            // default altitude 5500, and the route JSON is the posted body.
            using (ServeInstead((url, body) => { posted = url + body; return status == 200 ? "short" : null; }, "profilegraph?{0}x{1}a{2}"))
            {
                foreach (var code in new[] { 200, 500 })
                {
                    status = code;
                    // Each round keeps the current bitmap, so AssertBlank can prove that a new
                    // blank one replaced it, for the short reply and for the failure alike.
                    var graph = Graph.ImageBitmap;
                    Map.RequestResource(update);
                    Assert.True(Device.RunUntilIdle());
                    Assert.Equal("/profilegraph?800x160a5500" + Route, posted);
                    AssertBlank(graph);
                }
            }
        }

        [Fact]
        public void PageCallbacksSetTheButtonsShowTheToastReleaseTheWaypointsAndAFailedPageGivesTheErrorPage()
        {
            LaunchMain();
            // Both buttons start disabled, and each callback turns exactly one of them on or off.
            AssertSaveDelete(false, false);
            Navigate(S(Resource.String.flightplan_callback_enablesavebutton));
            AssertSaveDelete(true, false);
            Navigate(S(Resource.String.flightplan_callback_enabledeletebutton));
            AssertSaveDelete(true, true);
            Navigate(S(Resource.String.flightplan_callback_disablesavebutton));
            AssertSaveDelete(false, true);
            var graph = Graph.ImageBitmap;
            // Disabling delete also blanks the profile graph.
            Navigate(S(Resource.String.flightplan_callback_disabledeletebutton));
            AssertSaveDelete(false, false);
            AssertBlank(graph);

            Navigate(S(Resource.String.flightplan_callback_icaonotfound));
            Assert.Equal(new[] { S(Resource.String.icaonotfound) }, Device.Toasts);

            // The waypoint-list callback resets this flag to false.
            Globals.LatestWaypointsAreFromFlightplanLoad = true;
            Map.RequestResource(S(Resource.String.flightplan_callback_updatewaypointlist));
            Assert.False(Globals.LatestWaypointsAreFromFlightplanLoad);

            // An address on the service that doesn't exist makes Main load the error page command.
            Navigate(Services.Prefix + "no-such-page");
            Assert.Equal(S(Resource.String.webpage_error), Last);
        }

        [Fact]
        public void BackAsksBeforeExitingUnlessExitWithoutPromptIsOn()
        {
            LaunchMain();
            Device.PressBack();
            Assert.Equal(S(Resource.String.label_exit_prompt_title), TopDialog.TitleText);
            // No keeps Main open; a second back press answered with Yes closes it.
            Press(DialogButtonType.Negative);
            Assert.IsType<Main>(Device.CurrentActivity);
            Device.PressBack();
            Press(DialogButtonType.Positive);
            Assert.Empty(Device.Activities);

            // With the preference on, a new launch exits on the first back press.
            SetPreferences(e => e.PutBoolean(S(Resource.String.exit_without_prompt_on_back_press), true));
            LaunchMain();
            Device.PressBack();
            Assert.Empty(Device.Activities);
        }

        [Fact]
        public void StoppingSavesTheMapStateOnlyWhenAskedAndTheNextStartLoadsIt()
        {
            var keys = new[] { Resource.String.pref_key_runcount, Resource.String.pref_key_latitude, Resource.String.pref_key_longitude };
            LaunchMain();
            // The page answers runcount, latitude and longitude as one comma-separated string.
            PageSays("7,48.85,2.35");
            Device.StopApp();
            // With save map state off, stopping neither asks the page for its state nor stores any
            // of the three keys.
            Assert.DoesNotContain(S(Resource.String.js_javascript_call_to_get_state), Map.LoadedUrls);
            Assert.All(keys, k => Assert.Null(Preferences.GetString(S(k), null)));

            SetPreferences(e => e.PutBoolean(S(Resource.String.pref_key_save_map_state), true));
            LaunchMain();
            PageSays("7,48.85,2.35");
            Device.StopApp();
            // With it on, stopping asks for the state and splits 7,48.85,2.35 into runcount,
            // latitude and longitude in that order.
            Assert.Equal(S(Resource.String.js_javascript_call_to_get_state), Last);
            Assert.Equal(new[] { "7", "48.85", "2.35" }, keys.Select(k => Preferences.GetString(S(k), null)));

            LaunchMain();
            // The saved values come back in the next start's map address.
            Assert.Equal(Services.Prefix + "map/cloudmade_leaflet.html?username=&userid=&runcount=7&lat=48.85&height=&lon=2.35", Map.LoadedUrls[0]);
            PageSays("no state");
            Device.StopApp();
            // A reply without the three parts leaves the stored runcount at 7.
            Assert.Equal("7", Preferences.GetString(S(keys[0]), null));
        }

        [Fact]
        public void RotationKeepsTheWebViewTheOpenPanelAndTheGraph()
        {
            LaunchMain();
            var map = Map;
            Click(Resource.Id.profile);
            Click(Resource.Id.settings);
            PageSays(Route);
            Map.RequestResource(S(Resource.String.flightplan_callback_updateprofileview));
            Assert.True(Device.RunUntilIdle());

            Device.Rotate();
            Assert.True(Device.RunUntilIdle());

            // Rotation keeps the same WebView, so the map is never loaded again. Only one http
            // address appears, the right panel stays open, and the drawn profile is kept without
            // the hidden label.
            Assert.Same(map, Map);
            Assert.Single(Device.WebViews);
            Assert.Single(map.LoadedUrls, u => u.StartsWith("http"));
            Assert.Equal((false, false, true), Panels());
            Assert.True(Shows(Resource.Id.graph));
            Assert.Empty(Graph.ImageBitmap.DrawnTexts);
        }
    }
}
