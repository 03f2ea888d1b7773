// Stand-in for Mono.Android (Xamarin.Android): Android.Webkit. Covers WebView (LoadUrl keeps the list of
// loaded URLs; http(s) pages are fetched for real on a worker and the client's OnPageFinished or
// OnReceivedError (always ClientError.Unknown) runs back on the main thread; javascript: URLs are only
// recorded, there is no JavaScript engine; other URLs finish at once), WebSettings, WebViewClient, ClientError
// and [JavascriptInterface]. The page's own part (calls into a JavaScript interface, resource loads,
// navigation) is played through the host-facing helpers in Device.cs.
using System;
using System.Collections.Generic;
using System.Net;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Views;

namespace Android.Webkit
{
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class JavascriptInterfaceAttribute : Attribute
    {
    }

    public enum ClientError
    {
        Unknown = -1,
    }

    public class WebSettings : Java.Lang.Object
    {
        public bool JavaScriptEnabled { get; set; }
    }

    public class WebViewClient : Java.Lang.Object
    {
        public virtual void OnPageFinished(WebView view, string url) { }

        public virtual void OnReceivedError(WebView view, ClientError errorCode, string description, string failingUrl) { }

        public virtual void OnLoadResource(WebView view, string url) { }

        public virtual bool ShouldOverrideUrlLoading(WebView view, string url) => false;
    }

    public partial class WebView : ViewGroup
    {
        readonly List<string> loadedUrls = new List<string>();
        readonly Dictionary<string, Java.Lang.Object> interfaces = new Dictionary<string, Java.Lang.Object>();
        WebViewClient client = new WebViewClient();

        public WebView(Context context) : base(context)
        {
            Device.Current.Record(this);
        }

        public WebSettings Settings { get; } = new WebSettings();

        public void SetWebViewClient(WebViewClient client) => this.client = client;

        public void AddJavascriptInterface(Java.Lang.Object obj, string interfaceName) => interfaces[interfaceName] = obj;

        public void ClearCache(bool includeDiskFiles) { }

        public void LoadUrl(string url)
        {
            lock (loadedUrls)
            {
                loadedUrls.Add(url);
            }
            if (url.StartsWith("javascript:", StringComparison.OrdinalIgnoreCase))
            {
                return;
            }
            var device = Device.Current;
            if (!url.StartsWith("http://", StringComparison.OrdinalIgnoreCase) && !url.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
            {
                device.Post(() => client.OnPageFinished(this, url));
                return;
            }
            device.BeginWork();
            Task.Run(() =>
            {
                try
                {
                    using (var web = new WebClient())
                    {
                        web.DownloadString(url);
                    }
                    device.Post(() => client.OnPageFinished(this, url));
                }
                catch (WebException e)
                {
                    device.Post(() => client.OnReceivedError(this, ClientError.Unknown, e.Message, url));
                }
                finally
                {
                    device.EndWork();
                }
            });
        }
    }
}
