// Stand-in for the app's flight plan server: a small catalogue of plan types, type detection from a
// file's content, one blank icon per type, and conversion between each type's file text and the
// app's raw key=value plan.
namespace QuickPlan.Services
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Text;
    using System.Web;

    internal static class FlightplanServer
    {
        // PlanKey, ShortDesc, FileExt, DuplicateExt. Key 0 is the null plan key (no type, not enabled), key 1
        // the route type (never offered for saving).
        private static readonly (int Key, string Desc, string Ext, int Dup)[] Types =
        {
            (0, "None", "", 0), (1, "QuickPlan Route", "qpr", 0), (2, "X-Plane FMS", "fms", 0), (3, "QuickPlan Raw", "txt", 1), (4, "Waypoint List", "txt", 1),
        };

        private const string AirportKind = "400";   // what the plain formats give departure and arrival (the app's FileTypeAirport)
        private const string FixKind = "200";       // ... and the points between them

        private static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

        /// <summary>
        /// The body is "function=...&amp;...&amp;plan=...". The plan comes last: UrlEncoded, except
        /// for converttoraw, where it is the file text as it is.
        /// </summary>
        public static (string ContentType, byte[] Body) Handle(string body)
        {
            var cut = body.IndexOf("&plan=", StringComparison.Ordinal);
            var form = HttpUtility.ParseQueryString(cut < 0 ? body : body.Substring(0, cut));
            var function = form["function"];
            var plan = cut < 0 ? string.Empty : body.Substring(cut + 6);
            if (function != "converttoraw")
            {
                plan = HttpUtility.UrlDecode(plan);
            }

            switch (function)
            {
                case "plantypes":
                    return Text("application/json", "[" + string.Join(",", Types.Select(t =>
                        $"{{\"PlanKey\":{t.Key},\"ShortDesc\":\"{t.Desc}\",\"FileExt\":\"{t.Ext}\",\"DuplicateExt\":{t.Dup},\"Enabled\":{(t.Key == 0 ? 0 : 1)}}}")) + "]");
                case "plantypefromplan":
                    return Text("text/plain", Detect(plan).ToString(Inv));
                case "iconforplan":
                    PlanKey(form);
                    return ("image/png", Terrain.BlankPng(32, 32));
                case "converttoraw":
                    return Text("text/plain", WriteRaw(Read(PlanKey(form), plan)));
                case "convertfromraw":
                    return Text("text/plain", Write(PlanKey(form), ReadRaw(plan, false)));
                default:
                    throw new ArgumentException("unknown function: " + function);
            }
        }

        /// <summary>
        /// The first type that reads the text, or 0 (the null plan key). Raw text is reported as
        /// QuickPlan Raw; the route type is known by its extension alone.
        /// </summary>
        private static int Detect(string text)
        {
            foreach (var key in new[] { 2, 3, 4 })
            {
                try
                {
                    Read(key, text);
                    return key;
                }
                catch (Exception)
                {
                }
            }

            return 0;
        }

        private static int PlanKey(System.Collections.Specialized.NameValueCollection form)
        {
            var key = int.Parse(form["plankey"], Inv);
            return Types.Any(t => t.Key == key) ? key : throw new ArgumentException("unknown plan key: " + key);
        }

        private static Plan Read(int key, string text) => key == 0 ? throw new ArgumentException("no plan type") : key == 2 ? ReadFms(text) : key == 4 ? ReadList(text) : ReadRaw(text, true);

        private static string Write(int key, Plan plan) => key == 0 ? throw new ArgumentException("no plan type") : key == 2 ? WriteFms(plan) : key == 4 ? WriteList(plan) : WriteRaw(plan);

        private static (string, byte[]) Text(string contentType, string text) => (contentType + "; charset=utf-8", Encoding.UTF8.GetBytes(text));

        private static IEnumerable<string> Lines(string text) => (text ?? string.Empty).Split('\n').Select(l => l.Trim()).Where(l => l.Length > 0);

        private static double Number(string text) => double.Parse(text, NumberStyles.Float, Inv);

        private static string Clean(string text) => (text ?? string.Empty).Replace('=', ' ').Replace('\r', ' ').Replace('\n', ' ');

        /// <summary>
        /// Raw key=value lines: dep* and arr* keys, wpt*1..N points. With the ends repeated (the
        /// form this server returns and stores) wpt1 is the departure and wptN the arrival; the
        /// app's own form (sent on save) numbers only the points between them.
        /// </summary>
        private static Plan ReadRaw(string text, bool endsRepeated)
        {
            var d = new Dictionary<string, string>();
            foreach (var line in Lines(text).Where(l => l.IndexOf('=') > 0))
            {
                d[line.Substring(0, line.IndexOf('='))] = line.Substring(line.IndexOf('=') + 1);
            }

            string Get(string key) => d.TryGetValue(key, out var value) ? value : string.Empty;
            Point At(string prefix, string k) => new Point(Get(prefix + "type" + k), Get(prefix + "id" + k), Number(d[prefix + "lat" + k]), Number(d[prefix + "lon" + k]), Get(prefix + "name" + k));

            var points = new List<Point>();
            for (var k = 1; d.ContainsKey("wptlat" + k); k++)
            {
                points.Add(At("wpt", k.ToString(Inv)));
            }

            if (endsRepeated && points.Count >= 2)
            {
                points = points.GetRange(1, points.Count - 2);
            }

            var plan = new Plan(At("dep", string.Empty), points, At("arr", string.Empty));
            plan.Title = d.ContainsKey("title") ? d["title"] : plan.Title;
            plan.Description = d.ContainsKey("description") ? d["description"] : plan.Description;
            plan.Altitude = int.TryParse(Get("alt"), NumberStyles.Integer, Inv, out var alt) ? alt : 0;
            return plan;
        }

        private static string WriteRaw(Plan plan)
        {
            var lines = new List<string> { "title=" + Clean(plan.Title), "description=" + Clean(plan.Description) };
            void Add(string prefix, string k, Point p, bool named)
            {
                lines.Add(prefix + "type" + k + "=" + Clean(p.Kind));
                lines.Add(prefix + "id" + k + "=" + Clean(p.Ident));
                lines.Add(prefix + "lat" + k + "=" + p.Lat.ToString(Inv));
                lines.Add(prefix + "lon" + k + "=" + p.Lon.ToString(Inv));
                if (named)
                {
                    lines.Add(prefix + "name" + k + "=" + Clean(p.Name));
                }
            }

            Add("dep", string.Empty, plan.Departure, true);
            var all = plan.All();
            for (var i = 0; i < all.Count; i++)
            {
                Add("wpt", (i + 1).ToString(Inv), all[i], false);
            }

            Add("arr", string.Empty, plan.Arrival, true);
            return string.Join("\n", lines);
        }

        /// <summary>
        /// X-Plane's plain text fms, version 3: "I", "3 version", "1", number of points minus one,
        /// then "code ident altitude lat lon" per point (1 airport, 11 fix, 28 lat/lon point).
        /// </summary>
        private static Plan ReadFms(string text)
        {
            var lines = Lines(text).ToList();
            if (lines.Count < 6 || (lines[0] != "I" && lines[0] != "A") || lines[1] != "3 version" || int.Parse(lines[3], Inv) != lines.Count - 5)
            {
                throw new FormatException("not a version 3 fms file");
            }

            return Plan.From(lines.Skip(4).Select(line =>
            {
                var f = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
                if (f.Length < 4)
                {
                    throw new FormatException(line);
                }

                var kind = f[0] == "28" ? "300" : f[0] == "1" ? AirportKind : FixKind;
                return new Point(kind, string.Join(" ", f, 1, f.Length - 4), Number(f[f.Length - 2]), Number(f[f.Length - 1]), string.Empty);
            }).ToList());
        }

        private static string WriteFms(Plan plan)
        {
            var all = plan.All();
            var lines = new List<string> { "I", "3 version", "1", (all.Count - 1).ToString(Inv) };
            for (var i = 0; i < all.Count; i++)
            {
                var end = i == 0 || i == all.Count - 1;
                var code = end ? "1" : all[i].Kind == "300" ? "28" : "11";
                lines.Add($"{code} {Clean(all[i].Ident).Trim()} {(end ? 0 : plan.Altitude).ToString("F6", Inv)} {all[i].Lat.ToString("F6", Inv)} {all[i].Lon.ToString("F6", Inv)}");
            }

            return string.Join("\n", lines);
        }

        /// <summary>
        /// Waypoint List: one "ident,lat,lon" line per point, the departure first, the arrival last.
        /// </summary>
        private static Plan ReadList(string text)
        {
            var lines = Lines(text).ToList();
            return Plan.From(lines.Select((line, i) =>
            {
                var f = line.Split(',');
                var lat = f.Length >= 3 ? Number(f[f.Length - 2]) : throw new FormatException(line);
                var lon = Number(f[f.Length - 1]);
                return Math.Abs(lat) <= 90 && Math.Abs(lon) <= 180
                    ? new Point(i == 0 || i == lines.Count - 1 ? AirportKind : FixKind, string.Join(",", f, 0, f.Length - 2), lat, lon, string.Empty)
                    : throw new FormatException(line);
            }).ToList());
        }

        private static string WriteList(Plan plan) =>
            string.Join("\n", plan.All().Select(p => $"{Clean(p.Ident)},{p.Lat.ToString(Inv)},{p.Lon.ToString(Inv)}"));

        private sealed class Point
        {
            public Point(string kind, string ident, double lat, double lon, string name)
            {
                this.Kind = kind;
                this.Ident = ident;
                this.Lat = lat;
                this.Lon = lon;
                this.Name = name;
            }

            public string Kind { get; }

            public string Ident { get; }

            public double Lat { get; }

            public double Lon { get; }

            public string Name { get; }
        }

        private sealed class Plan
        {
            public Plan(Point departure, List<Point> between, Point arrival)
            {
                this.Departure = departure;
                this.Between = between;
                this.Arrival = arrival;
                this.Title = this.Description = departure.Ident + " to " + arrival.Ident;
            }

            public Point Departure { get; }

            public List<Point> Between { get; }

            public Point Arrival { get; }

            public string Title { get; set; }

            public string Description { get; set; }

            public int Altitude { get; set; }

            /// <summary>
            /// A plan from its points in order, the first the departure and the last the arrival.
            /// </summary>
            public static Plan From(List<Point> points) => points.Count >= 2
                ? new Plan(points[0], points.GetRange(1, points.Count - 2), points[points.Count - 1])
                : throw new FormatException("a plan needs a departure and an arrival");

            public List<Point> All() => new[] { this.Departure }.Concat(this.Between).Concat(new[] { this.Arrival }).ToList();
        }
    }
}
