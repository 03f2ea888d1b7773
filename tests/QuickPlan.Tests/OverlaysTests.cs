/*
 * Opens each overlay screen from Main's right panel and checks its rows, how its checkboxes
 * interact, and what Main loads into the map when the screen closes. Resource ids are looked up by
 * name through reflection, so each expected string, drawable and integer can be built from one
 * name per row. Checkbox states are read back from the stored preferences as a string of 0s and 1s
 * in key order. Back returns only the URLs loaded after the back press.
 */
using System;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Preferences;
using Android.Views;
using Android.Widget;
using QuickPlan.Source;
using Xunit;
using R = QuickPlan.Resource.String;

namespace QuickPlan.Tests
{
    public class OverlaysTests : AppTest
    {
        /// <summary>
        /// Reads a static field of the given generated resource class by name and unboxes it to
        /// int.
        /// </summary>
        static int Id(Type type, string name) => (int)type.GetField(name).GetValue(null);

        /// <summary>Launches Main, shows its right panel and presses one of its buttons.</summary>
        T Open<T>(int button) where T : Activity
        {
            LaunchMain();
            Click(Resource.Id.settings);
            Click(button);
            return Assert.IsType<T>(Device.CurrentActivity);
        }

        /// <summary>
        /// Integer resources are read through the current activity's Resources.
        /// </summary>
        int Integer(string name) => Device.Run(() => Device.CurrentActivity.Resources.GetInteger(Id(typeof(Resource.Integer), name)));

        string Text(View row, int id) => Device.Run(() => row.FindViewById<TextView>(id).Text);

        string[] Names(ListActivity list) => Enumerable.Range(0, list.ListView.RowCount).Select(i => Text(list.ListView.GetRowView(i), Resource.Id.chartTypeName)).ToArray();

        /// <summary>The stored checkbox values, "1" for checked.</summary>
        static string On(params int[] keys) => string.Concat(keys.Select(k => Preferences.GetBoolean(S(k), false) ? "1" : "0"));

        static void Tap(PreferenceActivity screen, params int[] keys)
        {
            foreach (var key in keys)
            {
                screen.ClickPreference(S(key));
            }
        }

        /// <summary>The back key on the top screen; returns what Main then loads into the map.</summary>
        string[] Back()
        {
            var n = Map.LoadedUrls.Count;
            Device.PressBack();
            Assert.True(Device.RunUntilIdle());
            Assert.IsType<Main>(Device.CurrentActivity);
            return Map.LoadedUrls.Skip(n).ToArray();
        }

        [Fact]
        public void BaseMapsListFifteenMapsAndAPickSetsTheMapStoresItsTypeAndCloses()
        {
            var maps = Open<MapTypes>(Resource.Id.map_types);
            // Pairs of base name and drawable name, one pair per row in list order; several rows
            // share a drawable.
            var rows = ("JeppGeoEurope jeppgeopiceurope JeppGeoUS jeppgeopicus JeppTopoUSA terrain LoResICAOProg icao LoResWACMap vfrwac "
                + "LoResSectE vfrsec LoResSectW vfrsecw LoResICAOWorld icaowld HiResVFRSecE vfrsec HiResVFRSecW vfrsecw HiResWACMap vfrwac "
                + "GeoPolHigh geopolass GeoPolLow geopolass World geopolass GeoPolHighLow geopolass").Split(' ');
            Assert.Equal(15, maps.ListView.RowCount);
            for (var i = 0; i < 15; i++)
            {
                // The title, detail and filename strings all come from the base name: MapTypes
                // plus the name, then nothing, Detail or Filename.
                var name = "MapTypes" + rows[2 * i];
                var row = maps.ListView.GetRowView(i);
                Assert.Equal(S(Id(typeof(R), name)), Text(row, Resource.Id.mapTypeSelectTitle));
                Assert.Equal(S(Id(typeof(R), name + "Detail")), Text(row, Resource.Id.mapTypeSelectDetail));
                Assert.Equal(S(Id(typeof(R), name + "Filename")), Text(row, Resource.Id.mapTypeSelectFilename));
                Assert.Equal(Id(typeof(Resource.Drawable), rows[2 * i + 1]), Device.Run(() => row.FindViewById<ImageView>(Resource.Id.mapTypeSelectImage).ImageResource));
                // The row's type text is the GuiMapType integer of that base name, written as
                // digits.
                Assert.Equal(Integer("GuiMapType" + rows[2 * i]).ToString(), Text(row, Resource.Id.mapTypeSelectType));
            }

            var type = Integer("GuiMapTypeHiResVFRSecE").ToString();
            // Position 8 is the ninth pair, HiResVFRSecE, so its filename and type are what must
            // come out.
            maps.ListView.ClickItem(8);
            Assert.True(Device.RunUntilIdle());

            Assert.Equal(string.Format(S(R.JSSetMapTypeFile), S(R.MapTypesHiResVFRSecEFilename)), Map.LoadedUrls.Last());
            // The picked type is stored as a string, not an int.
            Assert.Equal(type, Preferences.GetString(S(R.MapType), null));
            Assert.IsType<Main>(Device.CurrentActivity);
        }

        [Fact]
        public void UnpaidChartsAreSkyVectorAndCuwacOnlyWithoutNavaids()
        {
            var charts = Open<ChartTypes>(Resource.Id.chart_types);

            // With nothing granted, the list holds SkyVector and CUWAC, and no navaid command was
            // sent.
            Assert.Equal(new[] { S(R.chart_name_SkyVector), S(R.chart_name_CUWAC) }, Names(charts));
            Assert.DoesNotContain(S(R.javascripturl_initializegmapandnavaids), Map.LoadedUrls);
            Assert.DoesNotContain(S(R.navaid_registered_mode), Map.LoadedUrls);
            Device.PressBack();

            // No answer from the entitlement server: the flags stay as they were, so a new start lists SkyVector alone.
            Device.StopApp();
            // CUWAC is turned off by hand before the new start, to show whether a failed
            // entitlement check turns it back on.
            Globals.Charts_showcuwac = false;
            using (ServeInstead((url, body) => null, "main", "entitlement"))
            {
                Assert.Equal(new[] { S(R.chart_name_SkyVector) }, Names(Open<ChartTypes>(Resource.Id.chart_types)));
            }
        }

        [Fact]
        public void EntitledChartsShowInOrderAClickLoadsOneAndNavaidsGetTheirCommands()
        {
            // USSEC, CAONC and navaids are granted; CUWAC is still listed last although it isn't
            // granted.
            Services.GrantFeatures("charts_caonc", "navaids", "charts_ussec");
            var charts = Open<ChartTypes>(Resource.Id.chart_types);

            Assert.Equal(new[] { S(R.chart_name_SkyVector), S(R.chart_name_USSEC), S(R.chart_name_CAONC), S(R.chart_name_CUWAC) }, Names(charts));
            // Position 2 is CAONC in the list checked above.
            charts.ListView.ClickItem(2);
            Assert.True(Device.RunUntilIdle());
            Assert.IsType<Main>(Device.CurrentActivity);
            Assert.Contains(S(R.chart_url_CAONC), Map.LoadedUrls);

            // The entitlement task's command comes once; the page may finish before the task does, so the
            // registered mode is checked on a page load that finishes after it: the reload.
            Assert.Single(Map.LoadedUrls, S(R.javascripturl_initializegmapandnavaids));
            var n = Map.LoadedUrls.Count;
            Click(Resource.Id.reload);
            TopDialog.Press(DialogButtonType.Positive);
            Assert.True(Device.RunUntilIdle());
            Assert.Contains(S(R.navaid_registered_mode), Map.LoadedUrls.Skip(n));
        }

        [Fact]
        public void NavaidsShowAllHideAllAndEachOverlayKeepTheSummaryBoxesAndClosingAppliesThem()
        {
            SetPreferences(e => e.PutBoolean(S(R.NavaidsVOR), true));
            var navaids = Open<Navaids>(Resource.Id.toggle_navaids);
            int[] keys = { R.NavaidsShowAll, R.NavaidsHideAll, R.NavaidsCities, R.NavaidsFIR, R.NavaidsNDB, R.NavaidsRoutes, R.NavaidsVOR, R.NavaidsWPT };

            // Key order is ShowAll, HideAll, Cities, FIR, NDB, Routes, VOR, WPT; only VOR was
            // preset.
            Assert.Equal("00000010", On(keys));
            Tap(navaids, R.NavaidsShowAll);
            // Show all checks all six overlays and itself, and unchecks Hide all.
            Assert.Equal("10111111", On(keys));
            Tap(navaids, R.NavaidsNDB);
            // Unchecking one overlay clears Show all; checking it again, with all six on, sets
            // Show all again.
            Assert.Equal("00110111", On(keys));
            Tap(navaids, R.NavaidsNDB);
            Assert.Equal("10111111", On(keys));
            Tap(navaids, R.NavaidsHideAll);
            // Hide all works the other way round: it clears every overlay and Show all, and comes
            // back when the last overlay goes off.
            Assert.Equal("01000000", On(keys));
            Tap(navaids, R.NavaidsFIR);
            Assert.Equal("00010000", On(keys));
            Tap(navaids, R.NavaidsFIR);
            Assert.Equal("01000000", On(keys));
            Tap(navaids, R.NavaidsWPT, R.NavaidsCities);
            Assert.Equal("00100001", On(keys));

            // Closing loads the hide-cities command first, then one show command per checked
            // overlay in key order, as Main does at launch for VOR.
            Assert.Equal(new[] { S(R.JSHideRouteCities), S(R.JSShowRouteCities), S(R.JSShowRouteWPT) }, Back());
        }

        [Fact]
        public void WeatherLayersExcludeEachOtherWeatherOffFollowsThemDisableAllClearsAndClosingAppliesThem()
        {
            var weather = Open<Weather>(Resource.Id.toggle_weather);
            int[] keys = { R.MenuItemName_HideAll, R.MenuItemName_WindAltMetar, R.MenuItemName_VatsimBooking, R.MenuItemName_StormAlert,
                R.MenuItemName_WeatherVis, R.MenuItemName_WeatherRadar, R.MenuItemName_Temperature };

            // Key order is HideAll, WindAltMetar, VatsimBooking, StormAlert, WeatherVis,
            // WeatherRadar, Temperature; at first only Hide all is on.
            Assert.Equal("1000000", On(keys));
            Tap(weather, R.MenuItemName_StormAlert);
            Assert.Equal("0001000", On(keys));
            Tap(weather, R.MenuItemName_WeatherRadar, R.MenuItemName_WindAltMetar);
            // Radar unchecks storm alerts but stays on together with wind, and any layer clears
            // Hide all.
            Assert.Equal("0100010", On(keys));
            Tap(weather, R.MenuItemName_WeatherRadar);
            Assert.Equal("0100000", On(keys));
            Tap(weather, R.MenuItemName_WindAltMetar);
            // Unchecking the last layer turns Hide all back on.
            Assert.Equal("1000000", On(keys));
            Tap(weather, R.MenuItemName_Temperature, R.MenuItemName_WeatherVis, R.MenuItemName_VatsimBooking);
            // Visibility unchecks temperature, while the Vatsim booking layer stays on beside it.
            Assert.Equal("0010100", On(keys));
            Tap(weather, R.MenuItemName_HideAll);
            Assert.Equal("1000000", On(keys));
            Tap(weather, R.MenuItemName_VatsimBooking, R.MenuItemName_Temperature);
            Assert.Equal("0010001", On(keys));

            // Closing loads hide weather first, then one show command per checked layer in key
            // order.
            Assert.Equal(new[] { S(R.CommandHideWeather), S(R.CommandShowVatsimBooking), S(R.CommandShowTemperature) }, Back());
        }
    }
}
