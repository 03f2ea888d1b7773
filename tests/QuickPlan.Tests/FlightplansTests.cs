using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using Android.App;
using Android.Widget;
using Newtonsoft.Json.Linq;
using QuickPlan.Source;
using Xunit;

namespace QuickPlan.Tests
{
    public class FlightplansTests : AppTest
    {
        /// <summary>
        /// Three lines of ident, latitude and longitude; a file holding only this text is listed as
        /// a Waypoint List unless the cache says otherwise.
        /// </summary>
        internal const string List = "EGLL,51.4775,-0.4614\nDVR,51.1622,1.3597\nKJFK,40.6398,-73.7789";

        /// <summary>
        /// Takes a path relative to external storage and returns the full path, which is also a
        /// row's file-name text and the key in the app's plan cache, so tests index rows and cache
        /// lines by it.
        /// </summary>
        string Plan(string path, string text)
        {
            path = Path.Combine(Device.ExternalStorageFolder, path);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, text);
            return path;
        }

        /// <summary>
        /// The private file whose name is the value of the given string resource, such as the plan
        /// cache.
        /// </summary>
        string Private(int id) => Path.Combine(Device.PrivateFolder, S(id));

        /// <summary>
        /// Each Click waits until the app is idle, so the list has been built by the time the
        /// ListView is read on the device thread.
        /// </summary>
        ListView OpenList()
        {
            LaunchMain();
            Click(Resource.Id.settings);
            Click(Resource.Id.flightplans);
            return Device.Run(() => Assert.IsType<Flightplans>(Device.CurrentActivity).ListView);
        }

        /// <summary>The list's rows by file name: type, name, icon width (0: none).</summary>
        internal static ILookup<string, string> Rows(Device device) => device.Run(() =>
        {
            var list = ((ListActivity)device.CurrentActivity).ListView;
            // Rows are keyed by their file-name text; a lookup keeps every row under a repeated
            // name, so the tests' Single() calls also rule out duplicates. Icon width 0 means the
            // ImageView has no bitmap.
            return Enumerable.Range(0, list.RowCount).Select(list.GetRowView).ToLookup(
                v => v.FindViewById<TextView>(Resource.Id.planTypeFilename).Text,
                v => $"{v.FindViewById<TextView>(Resource.Id.planTypeName).Text}|{v.FindViewById<TextView>(Resource.Id.planTypeDescription).Text}|{v.FindViewById<ImageView>(Resource.Id.planTypeIconImage).ImageBitmap?.Width ?? 0}");
        });

        /// <summary>Ident, kind, leg distance, true and magnetic heading of each point.</summary>
        static string[] Legs(string json) => JArray.Parse(json).Select(p => $"{p[2]} {p[3]} {(double)p[4]:F1} {p[5]} {p[6]}").ToArray();

        [Fact]
        public void ListShowsEveryPlanWithItsTypeFromExtensionCacheOrServer()
        {
            // Every plan goes under the folder named by the virtual airline preference, one of
            // them in a subfolder, and all six must be listed.
            SetPreferences(e => e.PutString(S(Resource.String.prefcustomer_virtualairline), "VA"));
            var fms = Plan("VA/a.fms", "I\n3 version\n1\n1\n1 EGLL 0 51.4775 -0.4614\n1 KJFK 0 40.6398 -73.7789");
            var listed = Plan("VA/sub/b.txt", List);
            var cached = Plan("VA/c.txt", List);
            var junk = Plan("VA/d.txt", "junk");
            var unowned = Plan("VA/trip.csv", List);
            var bare = Plan("VA/e", List);
            // Caches c.txt as type 3, so it is listed as QuickPlan Raw although its text is a
            // waypoint list: the cached type wins over the content.
            File.WriteAllText(Private(Resource.String.flightplan_cachefile), cached + "\t3\n");
            // An icon already on the device under key 2; the key 1 icon is checked below and has
            // to be written by the app itself.
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Resources", "drawable", "icon.png"), Private(Resource.String.PlanIconPngFilenameSuffix) + 2);

            OpenList();
            // Opening the list twice more must add no rows and no dialogs.
            foreach (var again in new[] { 2, 3 })
            {
                Device.PressBack();
                Click(Resource.Id.flightplans);
            }

            var rows = Rows(Device);
            Assert.Equal(6, rows.Count);
            Assert.Equal("X-Plane FMS|a|1", rows[fms].Single());
            Assert.Equal("Waypoint List|b|32", rows[listed].Single());
            Assert.Equal("QuickPlan Raw|c|32", rows[cached].Single());
            Assert.Equal("None|d|32", rows[junk].Single());
            Assert.Equal("Waypoint List|trip|32", rows[unowned].Single());
            Assert.Equal("Waypoint List|e|32", rows[bare].Single());
            // The text plans gain cache lines with type 4 and c.txt keeps 3, while the .fms file
            // and the junk file get none.
            Assert.Equal(new[] { cached + "\t3", bare + "\t4", listed + "\t4", unowned + "\t4" },
                File.ReadAllLines(Private(Resource.String.flightplan_cachefile)).OrderBy(l => l, StringComparer.Ordinal));
            Assert.True(File.Exists(Private(Resource.String.PlanIconPngFilenameSuffix) + 1));
            Assert.Empty(Device.Dialogs);
        }

        [Fact]
        public void ClearCachePreferenceDeletesTheCachesOnceAndTheMissingFolderIsCreated()
        {
            var stale = new[] { Resource.String.entitlement_cachefile, Resource.String.flightplan_cachefile, Resource.String.flightplantypes_file };
            SetPreferences(e => e.PutBoolean(S(Resource.String.clearcache), true));
            foreach (var id in stale)
            {
                File.WriteAllText(Private(id), "stale");
            }

            // The default plan folder does not exist yet, so the list is empty and the app creates
            // the folder.
            Assert.Equal(0, OpenList().RowCount);

            Assert.True(Directory.Exists(Path.Combine(Device.ExternalStorageFolder, S(Resource.String.defaultflightplanfoldername))));
            Assert.False(File.Exists(Private(Resource.String.entitlement_cachefile)));
            Assert.False(File.Exists(Private(Resource.String.flightplan_cachefile)));
            // The types file is rewritten, not just deleted: a JSON array whose first type has
            // PlanKey 0.
            Assert.StartsWith("[{\"PlanKey\":0,", File.ReadAllText(Private(Resource.String.flightplantypes_file)));
            // Read with a default of true, so this passes only if the app stored false rather than
            // removing the key.
            Assert.False(Preferences.GetBoolean(S(Resource.String.clearcache), true));

            Device.PressBack();
            // With the preference now false, a second opening must leave this cache file in place.
            File.WriteAllText(Private(Resource.String.entitlement_cachefile), "stale");
            Click(Resource.Id.flightplans);
            Assert.IsType<Flightplans>(Device.CurrentActivity);
            Assert.True(File.Exists(Private(Resource.String.entitlement_cachefile)));
        }

        [Fact]
        public void ClickingAPlanShowsItsRouteOnTheMapAndMainKeepsIt()
        {
            var file = Plan(S(Resource.String.defaultflightplanfoldername) + "/r.txt", List);
            var list = OpenList();
            // Sets up a route already shown with saving enabled: the map goes to the enable-save
            // callback and the page reports two points.
            Map.Navigate(S(Resource.String.flightplan_callback_enablesavebutton));
            PageSays("[[1,2,\"A\",400,\"0\",\"0\",\"0\",\"\"],[3,4,\"B\",400,\"0\",\"0\",\"0\",\"\"]]");

            list.ClickItem(0);
            Assert.True(Device.RunUntilIdle());

            Assert.IsType<Main>(Device.CurrentActivity);
            // Middle points get kind 200 and the ends 400; the DVR leg runs 70.9 from EGLL at true
            // 105, magnetic 107.
            Assert.Equal(new[] { "EGLL 400 0.0 0 0", "DVR 200 70.9 105 107", "KJFK 400 3061.9 258 271" }, Legs(Globals.LatestWaypoints));
            // The route script is the template resource filled with the waypoints JSON, its double
            // quotes turned into single ones.
            Assert.Equal(string.Format(S(Resource.String.javascripturl_initializethemapandshowroute), Globals.LatestWaypoints.Replace('"', '\'')), Map.LoadedUrls.Last());
            Assert.True(Find<ImageButton>(Resource.Id.flightplan_delete).Enabled);
            // Save is off again although the callback turned it on.
            Assert.False(Find<ImageButton>(Resource.Id.flightplan_save).Enabled);
            Assert.Empty(Device.Run(() => Find<ImageView>(Resource.Id.graph).ImageBitmap.DrawnTexts));
        }

        [Fact]
        public void WhenTheServerFailsOrThePlanIsGoneTheListClosesAndNothingIsDrawnAndTheLastTypesStay()
        {
            var bad = Plan(S(Resource.String.defaultflightplanfoldername) + "/bad.fms", "junk");
            var list = OpenList();
            var urls = Map.LoadedUrls.Count;

            list.ClickItem(0);
            Assert.True(Device.RunUntilIdle());

            Assert.IsType<Main>(Device.CurrentActivity);
            // An unchanged URL count means no route script reached the map.
            Assert.Equal(urls, Map.LoadedUrls.Count);
            Assert.Null(Globals.LatestWaypoints);
            Assert.False(Find<ImageButton>(Resource.Id.flightplan_delete).Enabled);

            Click(Resource.Id.flightplans);
            // The row is already listed when its file is deleted, so the click reaches a plan that
            // no longer exists.
            File.Delete(bad);
            Device.Run(() => ((ListActivity)Device.CurrentActivity).ListView).ClickItem(0);
            Assert.True(Device.RunUntilIdle());
            Assert.IsType<Main>(Device.CurrentActivity);
            Assert.Equal(urls, Map.LoadedUrls.Count);

            Services.Stop();
            Plan(bad, "junk");
            Click(Resource.Id.flightplans);
            Assert.Equal("X-Plane FMS|bad|32", Rows(Device)[bad].Single());
        }

        [Fact]
        public void RawPlanLegsRunPointToPointAndTheArrivalFromTheLastPoint()
        {
            // Builds a raw plan with dep keys from the first point, wpt1..wptN for every point and
            // arr keys from the last; Raw(egll, kjfk) gives dep, wpt1, wpt2 and arr blocks of
            // type, id, lat and lon lines.
            string Raw(params (string Id, double Lat, double Lon)[] p)
            {
                string Point(string key, object k, (string Id, double Lat, double Lon) q) => $"{key}type{k}=400\n{key}id{k}={q.Id}\n{key}lat{k}={q.Lat}\n{key}lon{k}={q.Lon}";
                return string.Join("\n", p.Select((q, i) => Point("wpt", i + 1, q)).Prepend(Point("dep", "", p[0])).Append(Point("arr", "", p.Last())));
            }
            var egll = ("EGLL", 51.4775, -0.4614);
            var kjfk = ("KJFK", 40.6398, -73.7789);

            // Four points give four legs, so dep and arr add none; KJFK's 1901.4 is measured from
            // 5030N, the point before it.
            Assert.Equal(new[] { "EGLL 400 0.0 0 0", "DVR 400 70.9 105 107", "5030N 400 1188.5 266 281", "KJFK 400 1901.4 253 266" },
                Legs(FlightplanUtils.GetJsonArrayFromRaw(Raw(egll, ("DVR", 51.1622, 1.3597), ("5030N", 50.0, -30.0), kjfk))));
            Assert.Equal(new[] { "EGLL 400 0.0 0 0", "KJFK 400 2991.1 257 270" }, Legs(FlightplanUtils.GetJsonArrayFromRaw(Raw(egll, kjfk))));
            // A short leg heading almost due north: true 352 goes with magnetic 5, so the magnetic
            // value wraps past 360.
            Assert.Equal(new[] { "S 400 0.0 0 0", "KJFK 400 99.3 352 5" }, Legs(FlightplanUtils.GetJsonArrayFromRaw(Raw(("S", 39.0, -73.5), kjfk))));

            // The text is built before the culture switch and ends with a newline; only the parse
            // runs under de-DE, whose decimal comma must not change the legs.
            var raw = Raw(egll, ("DVR", 51.1622, 1.3597), kjfk) + "\n";
            var culture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                raw = FlightplanUtils.GetJsonArrayFromRaw(raw);
            }
            finally
            {
                // Restored in finally, so a throwing parse cannot leave de-DE set for later tests.
                Thread.CurrentThread.CurrentCulture = culture;
            }
            Assert.Equal(new[] { "EGLL 400 0.0 0 0", "DVR 400 70.9 105 107", "KJFK 400 3061.9 258 271" }, Legs(raw));
        }
    }
}
