/*
 * Asks a server which features the customer holds and turns the answer into the Globals flags that
 * ChartTypes and the map read. DoInBackground runs off the UI thread. It reads the customer's
 * first name and email from preferences, fills them into a URL template fetched through
 * Globals.ValleTixJson, and stores the GET response text. OnPostExecute runs on the UI thread and
 * sets Globals.NavaidsRegistered and the chart flags by looking for feature strings in that text.
 * When navaids are enabled, it starts the navaid map script in the given WebView.
 */
using System;
using System.IO;
using System.Net;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Widget;
using Android.Preferences;
using Java.Lang;
using Android.Webkit;

namespace QuickPlan.Source
{
    public class GetNavaidChartsEntitlementTask1 : AsyncTask
    {
        #region STATE VARIABLES

        private Application application;
        private WebView webview;
        /// <summary>
        /// DoInBackground writes this field and OnPostExecute reads it. AsyncTask runs
        /// OnPostExecute only after DoInBackground returns.
        /// </summary>
        private string responseFromServer = string.Empty;
    
		#endregion 
		
		#region CONSTRUCTOR

        public GetNavaidChartsEntitlementTask1(Application application, WebView webview)
        {
			this.application = application;
            this.webview = webview;
		}

        #endregion
		
		#region PROTECTED METHODS

        protected override void OnPreExecute()
        {
            base.OnPreExecute();
		}
		
		protected override Java.Lang.Object DoInBackground(params Java.Lang.Object[] @params)
        {
            var preferences = PreferenceManager.GetDefaultSharedPreferences(this.application);
            var firstname = preferences.GetString(this.application.GetString(Resource.String.prefcustomer_firstname), null);
            if (firstname != null)
            {
                firstname = firstname.Trim();
            }

            var email = preferences.GetString(this.application.GetString(Resource.String.prefcustomer_email), null);
            if (email != null)
            {
                email = email.Trim();
            }

            // An email shorter than four characters after trimming is sent as if it were missing.
            if (email != null && email.Length < 4)
            {
                email = null;
            }

            var urlTemplate = Globals.ValleTixJson.FetchValue(this.application, this.application.GetString(Resource.String.entitlementdburlkey));
            // The template's {0} receives the first name and {1} the email. A null value formats
            // as an empty string.
            var url = string.Format(urlTemplate, firstname, email);

            // Any failure of the request, including a timeout, leaves an empty response, which
            // OnPostExecute treats as no answer.
            try
            {
              HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
              request.Method = this.application.GetString(Resource.String.http_get);
              request.ContentType = this.application.GetString(Resource.String.http_contenttype);
              request.ReadWriteTimeout = this.application.Resources.GetInteger(Resource.Integer.http_gettimeout);
                              
              // Get the response.
              WebResponse response = request.GetResponse();
              Stream dataStream = response.GetResponseStream();
              StreamReader reader = new StreamReader(dataStream);
                              
              // Read the content.
              responseFromServer = reader.ReadToEnd();
                              
              // Cleanup the streams and the response.
              reader.Close();
              response.Close();
            }
            catch
            {
              responseFromServer = string.Empty;
            }

            // OnPostExecute reads responseFromServer, not this result value.
            return true;
        }
		
		protected override void OnPostExecute(Java.Lang.Object result)
        {
            base.OnPostExecute(result);

            // Navaids are switched off first, so an empty response leaves them off. The chart
            // flags below keep whatever values they had before.
            Globals.NavaidsRegistered = false;

            if (!string.IsNullOrEmpty(this.responseFromServer)) 
            {
                // Each flag is a plain substring test on the raw response text. A feature string
                // that also occurs inside another one therefore matches both.
                Globals.NavaidsRegistered = this.responseFromServer.Contains(this.application.GetString(Resource.String.feature_navaids));

                Globals.Charts_showuswac = this.responseFromServer.Contains(this.application.GetString(Resource.String.feature_charts_uswac));
                Globals.Charts_showustac = this.responseFromServer.Contains(this.application.GetString(Resource.String.feature_charts_ustac));
                Globals.Charts_showussec = this.responseFromServer.Contains(this.application.GetString(Resource.String.feature_charts_ussec));
                Globals.Charts_showuserl = this.responseFromServer.Contains(this.application.GetString(Resource.String.feature_charts_userl));
                Globals.Charts_showuserh = this.responseFromServer.Contains(this.application.GetString(Resource.String.feature_charts_userh));
                Globals.Charts_showusheli = this.responseFromServer.Contains(this.application.GetString(Resource.String.feature_charts_usheli));
                Globals.Charts_showaksec = this.responseFromServer.Contains(this.application.GetString(Resource.String.feature_charts_aksec));
                Globals.Charts_showakwac = this.responseFromServer.Contains(this.application.GetString(Resource.String.feature_charts_akwac));
                Globals.Charts_shownzaero = this.responseFromServer.Contains(this.application.GetString(Resource.String.feature_charts_nzaero));
                Globals.Charts_showauonc = this.responseFromServer.Contains(this.application.GetString(Resource.String.feature_charts_auonc));
                Globals.Charts_showsaonc = this.responseFromServer.Contains(this.application.GetString(Resource.String.feature_charts_saonc));
                Globals.Charts_showeuonc = this.responseFromServer.Contains(this.application.GetString(Resource.String.feature_charts_euonc));
                Globals.Charts_showcaonc = this.responseFromServer.Contains(this.application.GetString(Resource.String.feature_charts_caonc));

                // All customers can view CUWAC.
                Globals.Charts_showcuwac = true;
            }

            // Only when navaids are registered does the map and navaid setup script load into the
            // WebView passed to the constructor.
            if (Globals.NavaidsRegistered)
            {
                this.webview.LoadUrl(this.application.GetString(Resource.String.javascripturl_initializegmapandnavaids));
            }
        }
		
		#endregion
    }
}
