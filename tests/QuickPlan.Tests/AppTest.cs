using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Xml.Linq;
using Android.App;
using Android.Content;
using Android.Preferences;
using Android.Views;
using Android.Webkit;
using QuickPlan;
using QuickPlan.Services;
using QuickPlan.Source;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace QuickPlan.Tests
{
    /// <summary>
    /// Each test gets a new process as far as the app can tell: its own device folders, the services stand-in
    /// on the port the app's strings name, and the app's static state reset.
    /// </summary>
    public abstract class AppTest : IDisposable
    {
        protected readonly string Folder = Path.Combine(Path.GetTempPath(), "quickplan-test-" + Guid.NewGuid().ToString("N"));
        protected readonly ServicesServer Services = new ServicesServer();
        protected readonly Device Device;

        protected AppTest()
        {
            foreach (var property in typeof(Globals).GetProperties(BindingFlags.Public | BindingFlags.Static))
            {
                property.SetValue(null, property.PropertyType.IsValueType ? Activator.CreateInstance(property.PropertyType) : null);
            }
            Services.Start();
            Device = new Device(Path.Combine(Folder, "data"), Path.Combine(Folder, "sdcard"));
        }

        public void Dispose()
        {
            Device.Dispose();
            Services.Dispose();
            Directory.Delete(Folder, true);
        }

        /// <summary>The value of a string resource, read from the app's strings.xml.</summary>
        protected static string S(int id)
        {
            var name = typeof(Resource.String).GetFields().First(f => (int)f.GetValue(null) == id).Name;
            var strings = XDocument.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Resources", "values", "strings.xml"));
            return strings.Root.Elements("string").First(e => (string)e.Attribute("name") == name).Value;
        }

        protected static void SetPreferences(Action<ISharedPreferencesEditor> edit)
        {
            var editor = PreferenceManager.GetDefaultSharedPreferences(null).Edit();
            edit(editor);
            editor.Commit();
        }

        protected static ISharedPreferences Preferences => PreferenceManager.GetDefaultSharedPreferences(null);

        /// <summary>Starts the app as Android does (the splash, then Main) and waits until it is idle.</summary>
        protected Main LaunchMain()
        {
            Device.Launch(typeof(SplashActivity));
            Assert.True(Device.RunUntilIdle());
            return Assert.IsType<Main>(Device.CurrentActivity);
        }

        protected WebView Map => Globals.webview;

        /// <summary>Clicks a view of the current activity and waits until the app is idle.</summary>
        protected void Click(int id)
        {
            var activity = Device.CurrentActivity;
            Device.Run(() => activity.FindViewById<View>(id).PerformClick());
            Assert.True(Device.RunUntilIdle());
        }

        protected T Find<T>(int id) where T : View
        {
            var activity = Device.CurrentActivity;
            return Device.Run(() => activity.FindViewById<T>(id));
        }

        /// <summary>Plays the map page's reply: the page calls Android.setText(text).</summary>
        protected void PageSays(string text)
        {
            Map.CallJavascriptInterface("Android", "setText", text);
            Assert.True(Device.RunUntilIdle());
        }

        /// <summary>
        /// Stops the services stand-in and answers on its address instead: the key document points each named
        /// service here (e.g. "profilegraph?{0}x{1}a{2}"), and every other request gets reply(path and query,
        /// body), a null reply failing with HTTP 500.
        /// </summary>
        protected IDisposable ServeInstead(Func<string, string, string> reply, params string[] services)
        {
            Services.Stop();
            var listener = new HttpListener();
            listener.Prefixes.Add(Services.Prefix);
            listener.Start();
            var keys = "{\"urls\":{" + string.Join(",", services.Select(u => $"\"{u.Split('?')[0]}\":\"{Services.Prefix}{u}\"")) + "}}";
            new Thread(() =>
            {
                try
                {
                    while (true)
                    {
                        var c = listener.GetContext();
                        var text = c.Request.RawUrl == "/keys" ? keys : reply(c.Request.RawUrl, new StreamReader(c.Request.InputStream).ReadToEnd());
                        c.Response.StatusCode = text == null ? 500 : 200;
                        var bytes = Encoding.UTF8.GetBytes(text ?? "");
                        c.Response.OutputStream.Write(bytes, 0, bytes.Length);
                        c.Response.Close();
                    }
                }
                catch (Exception)
                {
                    // closed
                }
            }) { IsBackground = true }.Start();
            return listener;
        }

        protected AlertDialog TopDialog => Assert.IsAssignableFrom<AlertDialog>(Device.Dialogs.Last());
    }
}
