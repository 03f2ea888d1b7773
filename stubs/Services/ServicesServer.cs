// Stand-in for the app's web services (key document, map page, entitlement, flight plan server,
// profile graph, waypoint heights): one HTTP server on loopback, answering on its own thread.
namespace QuickPlan.Services
{
    using System;
    using System.IO;
    using System.Linq;
    using System.Net;
    using System.Text;
    using System.Threading;
    using System.Web;

    public sealed class ServicesServer : IDisposable
    {
        public const string DefaultPrefix = "http://127.0.0.1:8765/";

        private readonly HttpListener listener = new HttpListener();
        private readonly string basePath;
        private string features = string.Empty;
        private Thread thread;

        public ServicesServer(string prefix = DefaultPrefix)
        {
            this.Prefix = prefix.EndsWith("/") ? prefix : prefix + "/";
            this.basePath = this.Prefix.Substring(this.Prefix.IndexOf('/', this.Prefix.IndexOf("//") + 2));
            this.listener.Prefixes.Add(this.Prefix);
        }

        public string Prefix { get; }

        public void Start()
        {
            this.listener.Start();
            this.thread = new Thread(this.Listen) { IsBackground = true, Name = "QuickPlan.Services" };
            this.thread.Start();
        }

        public void Stop()
        {
            if (this.listener.IsListening)
            {
                this.listener.Stop();
            }

            this.listener.Close();
            this.thread?.Join(2000);
        }

        public void Dispose() => this.Stop();

        /// <summary>
        /// For a test's own call only: afterwards the entitlement reply names these features
        /// ("navaids" or "[navaids]" both give "[navaids]"). Nothing else grants a feature.
        /// </summary>
        public void GrantFeatures(params string[] features)
        {
            var list = string.Concat(features.Select(f => f.StartsWith("[") ? f : "[" + f + "]"));
            lock (this.listener)
            {
                this.features += list;
            }
        }

        private void Listen()
        {
            while (true)
            {
                HttpListenerContext context;
                try
                {
                    context = this.listener.GetContext();
                }
                catch (Exception)
                {
                    return;     // stopped
                }

                try
                {
                    this.Serve(context);
                }
                catch (Exception ex)
                {
                    try
                    {
                        Reply(context, 400, "text/plain", ex.Message);
                    }
                    catch (Exception)
                    {
                        // The client has gone.
                    }
                }
            }
        }

        private void Serve(HttpListenerContext context)
        {
            var request = context.Request;
            var path = request.Url.AbsolutePath.Substring(Math.Min(this.basePath.Length, request.Url.AbsolutePath.Length));
            string body;
            using (var reader = new StreamReader(request.InputStream, Encoding.UTF8))
            {
                body = reader.ReadToEnd();
            }

            switch (path)
            {
                case "keys":
                    Reply(context, 200, "application/json", this.KeyDocument());
                    break;
                case "map/cloudmade_leaflet.html":
                    Reply(context, 200, "text/html", "<!DOCTYPE html><html><head><title>QuickPlan map</title></head>"
                        + "<body><div id=\"map\">Map page stand-in: no map renderer here.</div></body></html>");
                    break;
                case "simbrief/compose":
                    Reply(context, 200, "text/html", "<!DOCTYPE html><html><head><title>Compose</title></head>"
                        + "<body>Flight plan compose page stand-in.</body></html>");
                    break;
                case "entitlement":
                    // A purchase check: unpaid unless a test granted features. The customer's own
                    // text is echoed without brackets, so it can never name a feature.
                    Func<string, string> plain = s => (s ?? string.Empty).Replace("[", string.Empty).Replace("]", string.Empty);
                    string granted;
                    lock (this.listener)
                    {
                        granted = this.features;
                    }

                    Reply(context, 200, "text/plain", "customer=" + plain(request.QueryString["firstname"]) + ";"
                        + plain(request.QueryString["email"]) + ";features=" + granted);
                    break;
                case "flightplanserver":
                    var reply = FlightplanServer.Handle(body);
                    Reply(context, 200, reply.ContentType, reply.Body);
                    break;
                case "profilegraph":
                    var query = request.QueryString;
                    Reply(context, 200, "image/png", Terrain.BlankPng(int.Parse(query["width"]), int.Parse(query["height"])));
                    break;
                case "waypointheights":
                    Reply(context, 200, "application/json", Terrain.WaypointHeights(body));
                    break;
                default:
                    Reply(context, 404, "text/plain", "not found: " + path);
                    break;
            }
        }

        /// <summary>
        /// The key document: the app looks up each URL template by its JSON path (urls.main, ...).
        /// </summary>
        private string KeyDocument()
        {
            var b = this.Prefix;
            return "{\"urls\":{"
                + $"\"main\":\"{b}map/cloudmade_leaflet.html?username={{0}}&userid={{1}}&runcount={{2}}&lat={{3}}&height={{4}}&lon={{5}}\","
                + $"\"profilegraph\":\"{b}profilegraph?width={{0}}&height={{1}}&altitude={{2}}\","
                + $"\"simbriefcompose\":\"{b}simbrief/compose\","
                + $"\"entitlement\":\"{b}entitlement?firstname={{0}}&email={{1}}\","
                + $"\"waypointheights\":\"{b}waypointheights\"}}}}";
        }

        private static void Reply(HttpListenerContext context, int status, string contentType, string text) =>
            Reply(context, status, contentType + "; charset=utf-8", Encoding.UTF8.GetBytes(text));

        private static void Reply(HttpListenerContext context, int status, string contentType, byte[] body)
        {
            var response = context.Response;
            response.StatusCode = status;
            response.ContentType = contentType;
            response.ContentLength64 = body.Length;
            response.OutputStream.Write(body, 0, body.Length);
            response.Close();
        }
    }
}
