/*
 * Classifies a flightplan on a background thread. DoInBackground reads the plan file from disk,
 * URL-encodes it after a fixed payload prefix, POSTs it to the given URL and expects the response
 * body to be an integer plan key. A valid key is mapped to a type description from the JSON types
 * file and is cached unless it is the null key. Any other body gives the null key and the "none"
 * text. The flightplan object is changed in place, and OnPostExecute, back on the UI thread, tells
 * the list adapter to redraw.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Widget;
using Java.Lang;
using System;
using System.IO;
using System.Json;
using System.Net;
using System.Text;
using System.Web;

namespace QuickPlan.Source
{
    public class UpdateFlightplanTypesTask2 : AsyncTask
    {
        private Context context;
		/// <summary>
		/// The result is written into this object's Key and Type rather than returned from the
		/// task.
		/// </summary>
		Flightplan flightplan;
        string url;
		IListAdapter listAdapter;
			
		public UpdateFlightplanTypesTask2(Context context, Flightplan flightplan, string url, IListAdapter listAdapter)
		{
			this.context = context;
			this.flightplan = flightplan;
            this.url = url;
            this.listAdapter = listAdapter;
		}
		
		protected override void OnPreExecute ()
		{
			base.OnPreExecute ();
		}

		protected override Java.Lang.Object DoInBackground (params Java.Lang.Object[] @params)
		{
            string result;      // the html returned from PostData()

            string payload1 = context.GetString(Resource.String.PayloadPostFlightplan1);
            string filenameFlightplanTypes = new FlightplanTypesFilename().GetFilename(context);
            string unknownTypeDesc = context.GetString(Resource.String.TextNone);
            int nullPlanKey = context.Resources.GetInteger(Resource.Integer.NullPlanTypeKey);
            string flightplanCacheFilename = new FlightplanCacheFilename().GetFilename(context);

			// Construct and POST the flightplan for evaluation
			//
			string payload = payload1 + HttpUtility.UrlEncode(FlightplanUtils.GetFlightplanFromDisk(flightplan.Filename));

            byte[] payloadBytes = System.Text.Encoding.UTF8.GetBytes(payload);

            try
            {
                HttpWebRequest webRequest = (HttpWebRequest)WebRequest.Create(url);
                webRequest.Method = context.GetString(Resource.String.HttpPostMethod);
                webRequest.ContentType = context.GetString(Resource.String.HttpContentType);
                // This is the UTF-8 byte count, which matches exactly what is written to the
                // request stream below.
                webRequest.ContentLength = payloadBytes.Length;
                webRequest.ReadWriteTimeout = context.Resources.GetInteger(Resource.Integer.HttpRequestReadWriteTimeoutMs);

                Stream os = webRequest.GetRequestStream();
                os.Write(payloadBytes, 0, payloadBytes.Length);
                os.Close();
                var response = webRequest.GetResponse();
                var streamResponse = response.GetResponseStream();
                var streamRead = new StreamReader(streamResponse);
                result = streamRead.ReadToEnd();
                streamRead.Close();
                response.Close();
            }
            catch
            {
                // A failure while connecting, writing or reading leaves result empty. An empty
                // string fails int.TryParse, so the plan falls to the null-key branch.
                result = string.Empty;
            }

            // Make sure the html returned from FPP is a plan key (an integer)
            //
            // Get the type from the plan key
            //
            var tr = new StreamReader(filenameFlightplanTypes);
            JsonValue planTypes = JsonValue.Parse(tr.ReadToEnd());
			tr.Close();

            int planKey;

            // Parse integer value of returned result
			//
            if (int.TryParse(result, out planKey))
            {
                // It's a valid plan key - find its description string (add to cache if not null plan)
                //
                flightplan.Key = planKey;
                flightplan.Type = FlightplanUtils.GetPlanTypeDescFromPlankey(planTypes, flightplan.Key);
                // A null-key result still sets Key and Type but is kept out of the cache file.
                if (planKey != nullPlanKey)
                {
                    FlightplanUtils.AddToPlanTypeCache(flightplan.Filename, flightplan.Key, flightplanCacheFilename);
                }
            }
            else
            {
                // Did not result in a valid plan key
                //
                flightplan.Key = nullPlanKey;
                flightplan.Type = unknownTypeDesc;
            }

            // Every path that reaches here returns true, even a failed request. The outcome lives
            // only in flightplan.Key and flightplan.Type.
            return true;
		}

		protected override void OnPostExecute (Java.Lang.Object result)
		{
			base.OnPostExecute (result);
			((FlightplansAdapter)listAdapter).NotifyDataSetChanged();
		}
	}	
}
