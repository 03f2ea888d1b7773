/*
 * Turns marker strings found in the map web page's URLs into app actions. When a page whose URL
 * contains the configured identifier finishes loading while the loading dialog is showing, it
 * dismisses the dialog, may switch navaid registered mode, and applies navaid visibility. Resource
 * loads either refresh the profile graph or clear a global flag. Navigations toggle save and
 * delete button flags in Globals and then reapply both together. The activity must be a Main,
 * since callbacks cast to it, and ProgressDialogLoading must be set before any page finishes.
 */
using Android.Content;
using Android.Views;
using Android.Webkit;
using Android.App;
using Android.Widget;

using QuickPlan;

namespace QuickPlan.Source
{
    public class QuickPlanWebViewClient : WebViewClient
    {
        public QuickPlanWebViewClient(Activity activity)
        {
            this.activity = activity;
            // Read once here; OnPageFinished looks for it as a substring of each finished URL.
            this.urlIdentifier = activity.GetString(Resource.String.cloudmade_leaflet);
        }
     
        private Activity activity;
        private string urlIdentifier;
        /// <summary>
        /// Passed to HideShowNavaids; nothing here assigns it, so the creator must set it.
        /// </summary>
        public Application application;
        

        public ProgressDialog ProgressDialogLoading { get; set; }

        /// <summary>
        /// Replaces the failed page by loading the URL held in the webpage_error string resource
        /// into the same view.
        /// </summary>
        public override void OnReceivedError(WebView view, ClientError errorCode, string description, string failingUrl)
        {
            // Handle the error
            view.LoadUrl(view.Context.GetString(Resource.String.webpage_error));
        }

        public override void OnPageFinished(WebView view, string url)
        {
            base.OnPageFinished(view, url);

            // Is this the navaid map application loading its first page?
            if (url.Contains(urlIdentifier) && ProgressDialogLoading.IsShowing)
            {
                ProgressDialogLoading.Dismiss();

                if (Globals.NavaidsRegistered)
                    view.LoadUrl(activity.GetString(Resource.String.navaid_registered_mode));

                // Built only for its effect on the view; the instance is not kept.
                new HideShowNavaids(this.application, view);
            }
        }

        public override void OnLoadResource(WebView view, string url)
        {
            base.OnLoadResource(view, url); 

            // The checks are exclusive, so a URL containing both markers only refreshes the
            // profile graph.
            if (url.Contains(view.Context.GetString(Resource.String.flightplan_callback_updateprofileview)))
                ((Main)activity).RefreshProfileGraph();
            else if (url.Contains(view.Context.GetString(Resource.String.flightplan_callback_updatewaypointlist)))
                Globals.LatestWaypointsAreFromFlightplanLoad = false;
        }

        public override bool ShouldOverrideUrlLoading(WebView view, string url)
        {
            bool buttonStateChanged = false;

            // Only the first matching marker in this chain is handled for each URL.
            if (url.Contains(view.Context.GetString(Resource.String.flightplan_callback_enablesavebutton)))
            {
                buttonStateChanged = true;
                Globals.ButtonSaveFlightplanEnabled = true;
            }
            else if (url.Contains(view.Context.GetString(Resource.String.flightplan_callback_disablesavebutton)))
            {
                buttonStateChanged = true;
                Globals.ButtonSaveFlightplanEnabled = false;
            }
            else if (url.Contains(view.Context.GetString(Resource.String.flightplan_callback_enabledeletebutton)))
            {
                buttonStateChanged = true;
                Globals.ButtonDeleteFlightplanEnabled = true;
            }
            else if (url.Contains(view.Context.GetString(Resource.String.flightplan_callback_disabledeletebutton)))
            {
                buttonStateChanged = true;
                Globals.ButtonDeleteFlightplanEnabled = false;
                
                // Clear the profile graph as the flightplan has been cleared
                ((Main)activity).BlankOutProfileGraph();
            }
            else if (url.Contains(view.Context.GetString(Resource.String.flightplan_callback_icaonotfound)))
            {
                // The ICAO passed was invalid
                Toast.MakeText(view.Context, view.Context.GetString(Resource.String.icaonotfound), ToastLength.Short).Show();
            }
            
            // If a button state has changed, set all their states in one go so the activity has a chance to healthcheck the states
            if (buttonStateChanged)
                Globals.SetSaveDeleteButtonStates(activity);
            
            // Defers to the base decision, so this method watches the marker URLs without blocking
            // them itself.
            return base.ShouldOverrideUrlLoading(view, url);
        }
    }
}
