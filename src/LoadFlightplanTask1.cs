namespace QuickPlan.Source
{
    using System;
    using System.IO;
    using System.Net;
    using Android.App;
    using Android.Content;
    using Android.Graphics;
    using Android.OS;
    using Android.Views;
    using Android.Webkit;
    using Android.Widget;
    using Java.Lang;

    /// <summary>
    /// Sends a plan file's contents and its type key to the conversion service and draws the
    /// returned route.
    /// </summary>
    class LoadFlightplanTask1 : AsyncTask
    {
        #region STATE VARIABLES

        private Activity activity;
        private string url;
        private string responseFromServer;
        private Flightplan flightplan;
        private ProgressDialog progress;

        #endregion 
		
		#region CONSTRUCTOR

        public LoadFlightplanTask1(Activity activity, Flightplan flightplan, string url)
        {
            this.activity = activity;
            this.flightplan = flightplan;
            this.url = url;
        }

        #endregion
		
		#region PROTECTED METHODS

        protected override void OnPreExecute()
        {
            base.OnPreExecute();
            // This must show before DoInBackground starts, because OnPostExecute hides it
            // unconditionally.
            this.progress = ProgressDialog.Show(this.activity, this.activity.GetString(Resource.String.progresspleasewait), this.activity.GetString(Resource.String.progressloadingflightplan));
        }
												
        protected override Java.Lang.Object DoInBackground(params Java.Lang.Object[] @params)
        {
            string flightPlan;
            var filecontentsrestpost = this.activity.GetString(Resource.String.filecontents_restpost);

            try
            {
                // A plan file that is gone or unreadable fails like the request below.
                using (StreamReader planReader = new StreamReader(this.flightplan.Filename))
                {
                    flightPlan = planReader.ReadToEnd();
                }

                // The template takes the type key as {0} and the file text as {1}; the text is
                // inserted unescaped.
                var postData = string.Format(filecontentsrestpost, this.flightplan.Key, flightPlan);
                var byteArray = System.Text.Encoding.UTF8.GetBytes(postData);

                // Create a request using a URL that can receive a post.
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(this.url);
                
                // Set the Method property of the request to POST.
                request.Method = this.activity.GetString(Resource.String.http_post);
                
                // Set the ContentType property of the WebRequest.
                request.ContentType = this.activity.GetString(Resource.String.http_flightplampost);
                // Set the ContentLength property of the WebRequest.
                request.ContentLength = byteArray.Length;
                request.ReadWriteTimeout = this.activity.Resources.GetInteger(Resource.Integer.http_gettimeout);
                
                // Get the request stream.
                Stream dataStream = request.GetRequestStream();
                // Write the data to the request stream.
                dataStream.Write(byteArray, 0, byteArray.Length);
                // Close the Stream object.
                dataStream.Close();
                
                // Get the response.
                WebResponse response = request.GetResponse();
                // Get the stream containing content returned by the server.
                dataStream = response.GetResponseStream();
                // Open the stream using a StreamReader for easy access.
                StreamReader reader = new StreamReader(dataStream);
                // Read the content.
                this.responseFromServer = reader.ReadToEnd();
                // Cleanup the streams and the response.
                reader.Close();
                response.Close();
            }
            catch
            {
                this.responseFromServer = string.Empty;
            }
																				
            return true;
        }
						
		protected override void OnPostExecute(Java.Lang.Object result)
        {
			base.OnPostExecute(result);

            // On failure nothing is drawn and the result is left unset, but the activity still
            // closes.
            if (this.responseFromServer != string.Empty)
            {
				// Render the javascript that will load the flight plan.
                var wptJsonData = FlightplanUtils.GetJsonArrayFromRaw(this.responseFromServer);
                Globals.webview.LoadUrl(string.Format(this.activity.GetString(Resource.String.javascripturl_initializethemapandshowroute), wptJsonData));
                // Single quotes become double quotes so that the stored copy is valid JSON.
                Globals.LatestWaypoints = wptJsonData.Replace("'", "\"");
                // This stops RefreshLatestWaypoints from overwriting the loaded route.
                Globals.LatestWaypointsAreFromFlightplanLoad = true;
				this.activity.SetResult(Result.Ok);
            }
				
			// The dialog is dismissed before Finish, so it does not outlive the activity.
			this.progress.Dismiss();
			activity.Finish();
		}
		
		#endregion
	}
}
