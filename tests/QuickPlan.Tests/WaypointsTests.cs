/*
 * Opens the waypoints screen from Main with a route the page gives, and checks the rows, leg
 * heights, altitude stepper, row clicks and long-click deletion. For the three-waypoint route the
 * list has four rows, with the waypoints at positions 1 to 3. Heights come from a waypointheights
 * reply that a test may replace. The stepped altitude goes back to Main, which then asks for a new
 * profile graph.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Json;
using System.Linq;
using System.Net;
using System.Threading;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using QuickPlan.Source;
using Xunit;

namespace QuickPlan.Tests
{
    public class WaypointsTests : AppTest
    {
        /// <summary>
        /// The type number picks the row icon (400 clipboard, 200 airway); the next three fields
        /// give leg distance, true heading and magnetic heading.
        /// </summary>
        const string Route = "[[51.4775,-0.4614,\"EGLL\",400,\"0\",\"0\",\"0\",\"\"],[51.1622,1.3597,\"DVR\",200,\"80.3\",\"101\",\"104\",\"\"],"
            + "[40.6398,-73.7789,\"KJFK\",400,\"3000\",\"270\",\"283\",\"\"]]";

        /// <summary>The page gives this route, then the waypoints button is pressed on Main (launched if need be).</summary>
        void Open(string route = Route)
        {
            // Main is launched only when it isn't already on top, so Open can be repeated after
            // Back.
            if (!(Device.CurrentActivity is Main))
            {
                LaunchMain();
            }
            PageSays(route);
            Click(Resource.Id.waypoints);
            Assert.IsType<Waypoints>(Device.CurrentActivity);
        }

        ListView List => Device.Run(() => ((ListActivity)Device.CurrentActivity).ListView);

        string Text(int position, int id) => Device.Run(() => List.GetRowView(position).FindViewById<TextView>(id).Text);

        string Altitude => Find<TextView>(Resource.Id.textview_altitude).Text;

        string[] Heights() => Enumerable.Range(1, 3).Select(p => Text(p, Resource.Id.textview_alt)).ToArray();

        [Fact]
        public void AShortRouteToastsElseRowsListFromTheDepartureWithLegs()
        {
            LaunchMain();
            // An empty route gives a toast and no screen change.
            PageSays("[]");
            Click(Resource.Id.waypoints);
            Assert.Equal(new[] { S(Resource.String.toast_no_waypoints_available) }, Device.Toasts);
            Assert.IsType<Main>(Device.CurrentActivity);

            Open();
            // With no stored altitude, the stepper shows 5,500.
            Assert.Equal("5,500", Altitude);
            Assert.Equal(4, List.RowCount);
            string Row(int position) => Device.Run(() =>
            {
                var row = List.GetRowView(position);
                var extra = row.FindViewById<TextView>(Resource.Id.textview_extra);
                return string.Join("|", new[] { Resource.Id.textview_name, Resource.Id.textview_dist, Resource.Id.textview_hdg, Resource.Id.textview_lat,
                    Resource.Id.textview_lon }.Select(id => row.FindViewById<TextView>(id).Text))
                    + "|" + (extra.Visibility == ViewStates.Visible ? extra.Text : "-") + "|" + row.FindViewById<ImageView>(Resource.Id.imageview).ImageResource;
            });
            // The departure row has no leg, so its extra line is hidden and it sits at 0 FT.
            Assert.Equal("EGLL|0.0 NM|0°T (0°M)|51.4775|-0.4614|-|" + Resource.Drawable.ic_clipboard_holo_light, Row(1));
            Assert.Equal("0 FT", Text(1, Resource.Id.textview_alt));
            Assert.Equal("DVR|80.3 NM|101°T (104°M)|51.1622|1.3597|Leg 1 cumulative dist: 80.3 NM|" + Resource.Drawable.airway, Row(2));
            // The last row shows the total instead: 80.3 + 3000.0 = 3080.3 NM.
            Assert.Equal("KJFK|3000.0 NM|270°T (283°M)|40.6398|-73.7789|Total dist: 3080.3 NM|" + Resource.Drawable.ic_clipboard_holo_light, Row(3));
        }

        [Fact]
        public void ThePageAnswersFromItsOwnThreadWhileMainWaitsAndTheListShowsThatRoute()
        {
            LaunchMain();
            var loaded = Map.LoadedUrls.Count;
            var getWaypoints = S(Resource.String.javascripturl_getwaypoints);
            var page = new Thread(() =>
            {
                // The thread waits up to ten seconds for Main to ask for the waypoints, then
                // answers through the page's Android.setText bridge while the click is still
                // waiting.
                SpinWait.SpinUntil(() => Map.LoadedUrls.Skip(loaded).Contains(getWaypoints), 10000);
                Map.CallJavascriptInterface("Android", "setText", Route);
            });
            page.Start();
            Click(Resource.Id.waypoints);
            page.Join();
            Assert.IsType<Waypoints>(Device.CurrentActivity);
            Assert.Equal("KJFK", Text(3, Resource.Id.textview_name));
        }

        [Fact]
        public void HeightsFillEachLegFromTheReplyButStayUnknownWhenItFailsOrDoesNotMatch()
        {
            // A single waypoint gives a single row.
            Open("[[51.4775,-0.4614,\"EGLL\",400,\"0\",\"0\",\"0\",\"\"]]");
            Assert.Equal(1, List.RowCount);
            Device.PressBack();
            Open();
            // In the service's reply, entry i holds the height of waypoint i+1 at index 3, so DVR
            // gets entry 0 and KJFK entry 1.
            var feet = JsonValue.Parse(new WebClient().UploadString(Services.Prefix + "waypointheights", Route))["waypointsHeightFeet"];
            Assert.Equal(new[] { "0 FT", $"{(int)feet[0][3]} FT", $"{(int)feet[1][3]} FT" }, Heights());

            string heights = null;
            using (ServeInstead((url, body) => heights, "waypointheights"))
            {
                // The replies in turn are: two entries for three waypoints, no reply at all, and
                // three entries whose first height isn't a number. The departure stays 0 FT
                // throughout.
                foreach (var (reply, second) in new[] { ("{\"waypointsHeightFeet\":[[0,0,\"A\",1],[0,0,\"B\",2]]}", "?"), (null, "?"),
                    ("{\"waypointsHeightFeet\":[[0,0,\"A\",\"x\"],[0,0,\"B\",7],[0,0,\"C\",9]]}", "7") })
                {
                    Device.PressBack();
                    heights = reply;
                    Open();
                    // A count mismatch or a failure leaves every leg as ?, while a matching reply
                    // fills the legs one by one, so only the bad entry shows ?.
                    Assert.Equal(new[] { "0 FT", "? FT", second + " FT" }, Heights());
                }
            }
        }

        [Fact]
        public void AltitudeStepsStopAt500AndBackStoresItAndRedrawsTheProfileOnlyWhenChanged()
        {
            var key = S(Resource.String.PrefKeyWaypointAltitude);
            SetPreferences(e => e.PutInt(key, 1400));
            LaunchMain();
            var requests = new List<string>();
            using (ServeInstead((url, body) => { requests.Add(url); return null; }, "waypointheights", "profilegraph?altitude={2}"))
            {
                Open();
                Assert.Equal("1,400", Altitude);
                // 1,400 less 1000 would be 400, so the step stops at 500; then 500 + 1000 + 100 +
                // 100 - 100 = 1,600.
                Click(Resource.Id.button_decrement1000);
                Assert.Equal("500", Altitude);
                foreach (var id in new[] { Resource.Id.button_increment1000, Resource.Id.button_increment100, Resource.Id.button_increment100, Resource.Id.button_decrement100 })
                {
                    Click(id);
                }
                Assert.Equal("1,600", Altitude);
                Device.PressBack();
                Assert.True(Device.RunUntilIdle());
                Assert.IsType<Main>(Device.CurrentActivity);
                Assert.Equal(1600, Preferences.GetInt(key, 0));
                // Back stores 1600, and exactly one profile graph request goes out with it.
                Assert.Equal(new[] { "/profilegraph?altitude=1600" }, requests.Where(r => r.StartsWith("/p")));

                Open();
                // Up and down again returns to the stored value, so no second request is sent.
                Click(Resource.Id.button_increment100);
                Click(Resource.Id.button_decrement100);
                Device.PressBack();
                Assert.True(Device.RunUntilIdle());
                Assert.Single(requests, r => r.StartsWith("/p"));
            }
        }

        [Fact]
        public void ClickingARowMovesTheMapThereWithPointDecimals()
        {
            Open();
            // A German culture, which writes decimals with commas, is set through Device.Run; the
            // goto command must still get 51.1622 and 1.3597.
            Device.Run(() => Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE"));
            List.ClickItem(2);
            Assert.True(Device.RunUntilIdle());
            Assert.IsType<Main>(Device.CurrentActivity);
            Assert.Equal(string.Format(S(Resource.String.js_javascript_goto_waypoint), "51.1622", "1.3597"), Map.LoadedUrls.Last());
        }

        [Fact]
        public void LongClickOnAnEnRouteRowAsksOnceThenDeletesItAndRebuildsTheList()
        {
            // An extra waypoint X goes between DVR and KJFK, giving rows 0 to 4.
            Open(Route.Replace(",[40", ",[50.9,2.0,\"X\",300,\"30\",\"120\",\"122\",\"\"],[40"));
            // Row 0, the departure and the destination ask nothing.
            foreach (var position in new[] { 0, 1, 4 })
            {
                List.LongClickItem(position);
            }
            Assert.Empty(Device.Dialogs);

            List.LongClickItem(3);
            Assert.Equal(S(Resource.String.TextOtOtDeleteWaypoint), TopDialog.MessageText);
            PageSays(Route);
            TopDialog.Press(DialogButtonType.Positive);
            Assert.True(Device.RunUntilIdle());
            // Row 3 is route index 2 (EGLL 0, DVR 1, X 2), which is the index in the delete
            // command. The list is then rebuilt from the route the page gives.
            Assert.Contains(string.Format(S(Resource.String.CommandDeleteWaypoint), 2), Map.LoadedUrls);
            Assert.Equal(4, List.RowCount);
            Assert.Equal("DVR KJFK", Text(2, Resource.Id.textview_name) + " " + Text(3, Resource.Id.textview_name));

            List.LongClickItem(2);
            Assert.Single(Device.Dialogs);
            Device.PressBack();
            // While the latest waypoints come from a flight plan load, long clicks ask nothing.
            Device.Run(() => Globals.LatestWaypointsAreFromFlightplanLoad = true);
            List.LongClickItem(2);
            Assert.Empty(Device.Dialogs);
        }
    }
}
