/*
 * Turns a raw "key=value" flight plan returned by a server into a script array literal of
 * waypoints. It also looks up plan types in a JSON table of PlanKey, ShortDesc and FileExt
 * entries. GetJsonArrayFromRaw parses the text into a dictionary and builds rows for the
 * departure, each numbered waypoint and the arrival. Each leg is measured from the point before it
 * with HaversineDistance and DegreeBearing, and its heading is corrected by GetMagHeading. The
 * dictionary helpers turn a missing or unparsable value into 0 or null. The plan type cache is a
 * tab-separated text file that AddToPlanTypeCache appends to and GetPlanTypeCache reads.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Json;
using System.Linq;
using System.Text;

namespace QuickPlan.Source
{
    using System.Web;

    /// <summary>
    /// GetPlankeyFromPlanTypeDesc returns this object. When no entry matches, it keeps Plankey 0
    /// and a null FileExt.
    /// </summary>
    public class PlankeyAndExtension
    {
        public int Plankey { get; set; }

        public string FileExt { get; set; }
    }

    /// <summary>
    /// One row of the array built by GetJsonArrayFromRaw. Its members are written out in this
    /// order, with the distance and both headings as quoted strings.
    /// </summary>
    public class WaypointArray
    {
        public double Lat { get; set; }

        public double Lon { get; set; }

        public string Ident { get; set; }

        public int WaypointType { get; set; }

        public double DistanceNM { get; set; }

        public int HeadingT { get; set; }

        public int HeadingM { get; set; }

        public string WaypointName { get; set; }
    }

    /// <summary>
    /// Degree and radian conversions for the distance and bearing math. For example,
    /// 180.0.ToRadians() is π and Math.PI.ToDegrees() is 180.
    /// </summary>
    public static class NumericExtensions
    {
        public static double ToRadians(this double val)
        {
            return (Math.PI / 180) * val;
        }

        public static double ToDegrees(this double val)
        {
            return val * (180 / Math.PI);
        }
    }

    /// <summary>
    /// A latitude/longitude pair in degrees, used as input to the distance and bearing helpers.
    /// </summary>
    public class LatLng
    {
        #region CONSTRUCTORS

        public LatLng()
        {
        }

        public LatLng(double lat, double lng)
        {
            this.Latitude = lat;
            this.Longitude = lng;
        }

        #endregion

        #region PUBLIC PROPERTIES

        public double Latitude { get; set; }

        public double Longitude { get; set; }

        #endregion
    }

    public static class FlightplanUtils
    {
        #region PUBLIC METHODS

        /// <summary>
        /// Scans the JSON array in order and returns the ShortDesc of the first entry whose PlanKey
        /// equals planKey. It returns null when no entry matches.
        /// </summary>
        public static string GetPlanTypeDescFromPlankey(JsonValue json, int planKey)
        {
            for (var i = 0; i < json.Count; i++)
            {
                if ((int)json[i]["PlanKey"] == planKey)
                {
                    return (string)json[i]["ShortDesc"];
                }
            }

            return null;
        }

        /// <summary>
        /// Unlike the reverse lookup, this loop does not stop at a match. If several entries share
        /// the ShortDesc, the last one wins; with no match, the default (0, null) is returned.
        /// </summary>
        public static PlankeyAndExtension GetPlankeyFromPlanTypeDesc(JsonValue json, string shortDescription)
        {
            var retval = new PlankeyAndExtension();
            for (var i = 0; i < json.Count; i++)
            {
                if ((string)json[i]["ShortDesc"] == shortDescription)
                {
                    retval.Plankey = (int)json[i]["PlanKey"];
                    retval.FileExt = (string)json[i]["FileExt"];
                }
            }

            return retval;
        }

        /// <summary>
        /// Reads the cache file line by line as "description&lt;TAB&gt;key" pairs. A file that does
        /// not exist gives an empty dictionary.
        /// </summary>
        public static Dictionary<string, int> GetPlanTypeCache(string filename)
        {
            var cache = new Dictionary<string, int>();
            if (File.Exists(filename))
            {
                using (var reader = new StreamReader(filename))
                {
                    while (!reader.EndOfStream)
                    {
                        // A line without a tab throws at item[1], and a non-numeric key throws in
                        // Convert.ToInt32. A description that appears on two lines throws in
                        // Dictionary.Add.
                        var item = reader.ReadLine().Split('\t');
                        cache.Add(item[0], Convert.ToInt32(item[1]));
                    }
                }
            }

            return cache;
        }

        /// <summary>
        /// Returns the whole file as one string, or null when the file does not exist.
        /// </summary>
        public static string GetFlightplanFromDisk(string filename)
        {
            string fileContents = null;
            if (File.Exists(filename))
            {
                using (var reader = new StreamReader(filename))
                {
                    fileContents = reader.ReadToEnd();
                }
            }

            return fileContents;
        }

        /// <summary>
        /// Appends one "key&lt;TAB&gt;value" line in the format GetPlanTypeCache reads, creating
        /// the file if needed. Any exception while writing is caught and dropped, so the caller
        /// gets no sign that the entry was not stored.
        /// </summary>
        public static void AddToPlanTypeCache(string key, int value, string filename)
        {
            try
            {
                using (var writer = new StreamWriter(filename, true))
                {
                    writer.WriteLine("{0}\t{1}", key, value);
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// A missing key or an unparsable value both come back as 0. The raw plan always uses a
        /// decimal point, whatever the device's language.
        /// </summary>
        private static double GetDoubleFromDict(Dictionary<string, string> dictionary, string key)
        {
            string valueString = string.Empty;
            dictionary.TryGetValue(key, out valueString);
            
            double valueDecimal = 0;
            double.TryParse(valueString, NumberStyles.Float, CultureInfo.InvariantCulture, out valueDecimal);
            
            return valueDecimal;
        }

        private static string ToScriptStringContent(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return string.Empty;
            }

            var builder = new StringBuilder(value.Length);
            foreach (var c in value)
            {
                // The c < 128 test matters because char.IsLetterOrDigit alone would also let
                // non-ASCII letters through unescaped.
                if ((c < 128 && char.IsLetterOrDigit(c)) || c == ' ' || c == '-' || c == '_' || c == '.')
                {
                    builder.Append(c);
                }
                else
                {
                    // "x4" gives four lower-case hex digits, which covers one UTF-16 char. A
                    // character outside the Basic Multilingual Plane is therefore written as its
                    // two surrogates.
                    builder.Append("\\u").Append(((int)c).ToString("x4"));
                }
            }

            return builder.ToString();
        }

        /// <summary>
        /// Returns null for a missing key, because TryGetValue overwrites the initial empty string
        /// with the default value.
        /// </summary>
        private static string GetStringFromDict(Dictionary<string, string> dictionary, string key)
        {
            string valueString = string.Empty;
            dictionary.TryGetValue(key, out valueString);
            return valueString;
        }

        /// <summary>
        /// A missing key or non-integer text gives 0. Unlike GetDoubleFromDict, this parse uses the
        /// device's current culture.
        /// </summary>
        private static int GetIntFromDict(Dictionary<string, string> dictionary, string key)
        {
            string valueString = string.Empty;
            int valueInt = 0;

            dictionary.TryGetValue(key, out valueString);
            int.TryParse(valueString, out valueInt);
            
            return valueInt;
        }

        /// <summary>
        /// Computes great-circle distance in nautical miles with the haversine formula. For two
        /// points one degree of latitude apart on the same meridian, dLat is 0.017453 rad, a is
        /// about 7.615e-5 and c is 0.017453, so the result is about 60.04 NM.
        /// </summary>
        private static double HaversineDistance(LatLng pos1, LatLng pos2)
        {
            double R = 3440.06; // In nautical miles.
            var dLat = (pos2.Latitude - pos1.Latitude).ToRadians();
            var dLon = (pos2.Longitude - pos1.Longitude).ToRadians();

            var a = Math.Sin(dLat / 2) * Math.Sin(dLat / 2) + Math.Cos(pos1.Latitude.ToRadians()) * Math.Cos(pos2.Latitude.ToRadians()) * Math.Sin(dLon / 2) * Math.Sin(dLon / 2);

            // Min(1, …) stops rounding error from pushing the Asin argument above 1 for
            // near-antipodal points, where Asin would return NaN.
            var c = 2 * Math.Asin(Math.Min(1, Math.Sqrt(a)));

            var distance = R * c;

            return distance;
        }

        /// <summary>
        /// Maps an Atan2 result in -π..π onto 0..360 degrees. For example, -π/2 gives (-90 + 360) %
        /// 360 = 270, and π/2 gives 90.
        /// </summary>
        private static double ToBearing(double radians)
        {
            return (radians.ToDegrees() + 360) % 360;
        }

        /// <summary>
        /// Returns the rhumb-line (constant course) bearing in degrees true. dPhi is the difference
        /// of the two latitudes on a Mercator projection, not their plain difference.
        /// </summary>
        private static double DegreeBearing(LatLng pos1, LatLng pos2)
        {
            var dLon = (pos2.Longitude - pos1.Longitude).ToRadians();
            var dPhi = Math.Log(
                Math.Tan(pos2.Latitude.ToRadians() / 2 + Math.PI / 4) / Math.Tan(pos1.Latitude.ToRadians() / 2 + Math.PI / 4));

            // When the longitude difference exceeds 180 degrees, the shorter way round is taken.
            // Going from 170 to -170, dLon is -340 degrees, so it becomes 2π + dLon = 20 degrees,
            // heading east across the antimeridian.
            if (Math.Abs(dLon) > Math.PI) 
            {
                dLon = dLon > 0 ? -(2 * Math.PI - dLon) : (2 * Math.PI + dLon);
            }

            return ToBearing(Math.Atan2(dLon, dPhi));
        }

        /// <summary>
        /// The result is brought into 0..359. For example, 5 true with 10 east variation gives 355.
        /// The cast truncates the fraction.
        /// </summary>
        private static int GetMagHeading(int headingTrue, double lat, double lon)
        {
            var field = new double[6];
            // The MagVar result is treated as radians and converted to degrees. The day value
            // passed in is built from constant arguments, so it does not follow the current date.
            var magVar = new MagVar();
            var julianDays = magVar.yymmdd_to_julian_days(0, 5, 07);
            var variation = magVar.SGMagVar(lat.ToRadians(), lon.ToRadians(), 0, julianDays, 1, field).ToDegrees();
            
            return ((int) (headingTrue - variation) + 360) % 360; // Subtract east variation to get magnetic heading.
        }

        /// <summary>
        /// Returns a script array literal with the departure first and the arrival last, for
        /// example "[[1.5,-2.25,'ABC',1,'0','0','0','FIELD'],…]". LoadFlightplanTask1 swaps its
        /// single quotes for double quotes before storing it in Globals.LatestWaypoints.
        /// </summary>
        public static string GetJsonArrayFromRaw(string rawplan)
        {
            // The raw plan is "key=value" lines; empty lines, such as after a final newline, are
            // skipped. A duplicate key throws in ToDictionary, and a line without '=' throws at
            // x[1]. Any text after a second '=' is dropped.
            var plan = rawplan.Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries).Select(x => x.Split('=')).ToDictionary(x => x[0], x => x[1]);

            var planItems = new List<WaypointArray>();

            // The departure row has no incoming leg, so its distance and both headings are 0.
            planItems.Add(new WaypointArray()
                              {
                                  Lat = GetDoubleFromDict(plan, "deplat"), 
                                  Lon = GetDoubleFromDict(plan, "deplon"), 
                                  Ident = GetStringFromDict(plan, "depid"), 
                                  WaypointType = GetIntFromDict(plan, "deptype"), 
                                  DistanceNM = 0, 
                                  HeadingT = 0, 
                                  HeadingM = 0, 
                                  WaypointName = GetStringFromDict(plan, "depname")
                              });

            // prevLat and prevLon hold the start of the next leg and are carried through the loop.
            var prevLat = GetDoubleFromDict(plan, "deplat");
            var prevLon = GetDoubleFromDict(plan, "deplon");
            var prevHeading = 0;

            // Waypoints are keyed "wptlat#", "wptlon#" etc., starting at 2.
            for (var i = 2; i < 200; i++)
            {
                // The loop stops at the first missing wptlat number, so if wptlat3 is absent the
                // list ends at wpt2 even when wptlat4 exists. Only wptlat is checked; a missing
                // wptlon reads as 0.
                if (plan.ContainsKey(string.Concat("wptlat", i)))
                {
                    double wptlat = GetDoubleFromDict(plan, string.Concat("wptlat", i));
                    double wptlon = GetDoubleFromDict(plan, string.Concat("wptlon", i));

                    // The heading and distance for each waypoint are measured from the previous
                    // waypoint.
                    prevHeading = (int)DegreeBearing(new LatLng(prevLat, prevLon), new LatLng(wptlat, wptlon));

                    planItems.Add(new WaypointArray()
                                      {
                                          Lat = wptlat, 
                                          Lon = wptlon, 
                                          Ident = GetStringFromDict(plan, string.Concat("wptid", i)), 
                                          WaypointType = GetIntFromDict(plan, string.Concat("wpttype", i)), 
                                          DistanceNM =
                                              HaversineDistance(new LatLng(prevLat, prevLon), 
                                              new LatLng(wptlat, wptlon)), 
                                          HeadingT = prevHeading, 
                                          HeadingM = GetMagHeading(prevHeading, wptlat, wptlon), 
                                          WaypointName = string.Empty
                                      });
                    prevLat = wptlat;
                    prevLon = wptlon;
                }
                else
                {
                    break;
                }
            }

            // Remove the last waypoint (the arrival again) and take the previous position from the
            // waypoint now last, planItems[k] being wpt k+1.
            if (planItems.Count > 1)
            {
                // Example: with wptlat2..wptlat4 present, planItems is dep, wpt2, wpt3, wpt4
                // (Count 4). Removing wpt4 leaves Count 3, so the arrival leg starts from
                // wptlat3/wptlon3. With no numbered waypoints, Count is 1, nothing is removed and
                // the arrival leg starts at the departure.
                planItems.RemoveAt(planItems.Count - 1);
                prevLat = GetDoubleFromDict(plan, "wptlat" + planItems.Count);
                prevLon = GetDoubleFromDict(plan, "wptlon" + planItems.Count);
            }

            // The (int) cast truncates toward zero, here and in the loop, so a bearing of 359.7
            // becomes 359.
            prevHeading = (int)DegreeBearing(new LatLng(prevLat, prevLon), new LatLng(GetDoubleFromDict(plan, "arrlat"), GetDoubleFromDict(plan, "arrlon")));

            // As in the waypoint rows, the magnetic heading is taken at the row's own position,
            // not at the start of the leg.
            planItems.Add(new WaypointArray()
                              {
                                  Lat = GetDoubleFromDict(plan, "arrlat"), 
                                  Lon = GetDoubleFromDict(plan, "arrlon"), 
                                  Ident = GetStringFromDict(plan, "arrid"), 
                                  WaypointType = GetIntFromDict(plan, "arrtype"),
                                  DistanceNM =
                                      HaversineDistance(new LatLng(prevLat, prevLon), new LatLng(GetDoubleFromDict(plan, "arrlat"), GetDoubleFromDict(plan, "arrlon"))),
                                  HeadingT = prevHeading, 
                                  HeadingM = GetMagHeading(prevHeading, GetDoubleFromDict(plan, "arrlat"), GetDoubleFromDict(plan, "arrlon")), 
                                  WaypointName = GetStringFromDict(plan, "arrname")
                              });

            var jsonArray = string.Empty;
            foreach (var planItem in planItems)
            {
                // Idents and names are escaped so they cannot end the quoted strings. Distance and
                // headings are emitted as quoted strings, all with a decimal point.
                jsonArray += FormattableString.Invariant($"[{planItem.Lat},{planItem.Lon},'{ToScriptStringContent(planItem.Ident)}',{planItem.WaypointType},'{planItem.DistanceNM}','{planItem.HeadingT}','{planItem.HeadingM}','{ToScriptStringContent(planItem.WaypointName)}'],");
            }

            // Trim(',') drops the trailing comma after the last row. A departure and an arrival
            // row are always added, so the result is never "[]".
            jsonArray = string.Concat("[", jsonArray.Trim(','), "]");
            return jsonArray;
        }
        #endregion
    }
}
