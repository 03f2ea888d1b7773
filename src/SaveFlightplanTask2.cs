/*
 * Uploads the current route as a flight plan of a chosen type. The route JSON is turned into
 * key=value text. The type's plan key and file extension are looked up in the plan types file.
 * Both are posted to the web service, and the reply is written to the flight plans folder under
 * the entered name plus that extension. The work runs in DoInBackground, so every toast is sent
 * back through RunOnUiThread.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Json;
using System.Net;
using System.Text;
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using System.Web;

namespace QuickPlan.Source
{
	public class SaveFlightplanTask2 : AsyncTask
	{
		private Activity activity;
		private string url;
		private View view;
		private string jsonPlan;

		public SaveFlightplanTask2(Activity activity, string url, View view, AlertDialog dialog, string jsonPlan)
		{
			this.activity = activity;
			this.url = url;
			this.view = view;
			this.jsonPlan = jsonPlan;
		}

		protected override void OnPreExecute()
		{
			base.OnPreExecute();
		}

		/// <summary>
		/// jsonPlan is an array of points indexed as [0] latitude, [1] longitude, [2] id, [3] type.
		/// The first point is the departure, the last is the arrival, and the points between become
		/// waypoints numbered from 1. For example, four points give wpt entries 1 and 2 only.
		/// </summary>
		private string ConvertJsonPlanToRawPlan()
		{
			JsonValue json = JsonValue.Parse(jsonPlan);

			var planWaypointList = new List<string>();

			// The implicit JsonValue-to-string conversion gives the bare id.
			string depID = json[0][2];

			string arrID = json[json.Count - 1][2];

			planWaypointList.Add(String.Format("title={0} to {1}", depID, arrID));

			planWaypointList.Add(String.Format("description={0} to {1}", depID, arrID));

			// The date is the device's current local date as yyyy-MM-dd.
			planWaypointList.Add(String.Format("date={0}", DateTime.Now.ToString("yyyy-MM-dd")));

			planWaypointList.Add((String.Format("version={0}", "1.0")));

			planWaypointList.Add(String.Format("alt={0}", 0));

			planWaypointList.Add(String.Format("deptype={0}", activity.GetString(Resource.String.FileTypeAirport)));

			planWaypointList.Add(String.Format("depid={0}", depID));

			planWaypointList.Add(String.Format("deplat={0}", json[0][0]));

			planWaypointList.Add(String.Format("deplon={0}", json[0][1]));

			for (int i = 1; i < json.Count - 1; i++)
			{
				planWaypointList.Add(String.Format("wpttype{0}={1}", i, json[i][3]));

				// ToString on a JSON string returns it quoted, so the quotes are trimmed here.
				planWaypointList.Add(String.Format("wptid{0}={1}", i, json[i][2].ToString().Trim(new char[] { '"' })));

				planWaypointList.Add(String.Format("wptlat{0}={1}", i, json[i][0]));

				planWaypointList.Add(String.Format("wptlon{0}={1}", i, json[i][1]));
			}

			planWaypointList.Add(String.Format("arrtype={0}", activity.GetString(Resource.String.FileTypeAirport)));

			planWaypointList.Add(String.Format("arrid={0}", arrID));

			planWaypointList.Add(String.Format("arrlat={0}", json[json.Count - 1][0]));

			planWaypointList.Add(String.Format("arrlon={0}", json[json.Count - 1][1]));

			// The lines are joined with newlines; the whole text is URL-encoded before it is sent.
			return string.Join("\n", planWaypointList.ToArray());
		}

		protected override Java.Lang.Object DoInBackground(params Java.Lang.Object[] @params)
		{
			// Json request for Flightplan File
			string json;

			// Get the name of the flightplan types file
			string filename = new FlightplanTypesFilename().GetFilename(activity);

			// This is the plan types file that SaveFlightplanTask1 writes before the save dialog
			// opens.
			JsonValue plankeys;
			using (StreamReader streamReader = new StreamReader(filename))
			{
				plankeys = JsonValue.Parse(streamReader.ReadToEnd());
			}

			// The chosen type is read as the text of the spinner's selected row, then matched by
			// description to its plan key and file extension.
			string selection = ((TextView)view.FindViewById<Spinner>(Resource.Id.flightPlanTypeSpinner).SelectedView).Text.ToString();

			var plankeyAndExtension = FlightplanUtils.GetPlankeyFromPlanTypeDesc(plankeys, selection);

			int plankey = plankeyAndExtension.Plankey;
			string fileExtension = plankeyAndExtension.FileExt;

			// Create filename from default value
			string newFilename = Path.Combine(new FlightplansFolder().GetFolder(activity), view.FindViewById<EditText>(Resource.Id.flightPlanName).Text).Trim() + "." + fileExtension;

			// Do Not convert to Json PlanWaypoint REST
			// Send flightplan in Raw format the REST service will convert
			string jsonRoute = HttpUtility.UrlEncode(ConvertJsonPlanToRawPlan());
			// RefreshPlanWaypoint is a format string: {0} receives the plan key and {1} receives
			// the encoded raw plan.
			string request = activity.GetString(Resource.String.RefreshPlanWaypoint);
			string jsonFullRequest = string.Format(request, plankey, jsonRoute);

			// Write the HTTP Request
			byte[] requestBytes = System.Text.Encoding.UTF8.GetBytes(jsonFullRequest);

			try
			{
				// Json Request
				HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(url);
				httpWebRequest.Method = activity.GetString(Resource.String.HttpPost);
				httpWebRequest.ContentType = activity.GetString(Resource.String.HttpContentType);
				httpWebRequest.ContentLength = requestBytes.Length;
				httpWebRequest.ReadWriteTimeout = activity.Resources.GetInteger(Resource.Integer.GuiJSONNavAidRequestTimeout);

				Stream requestStream = httpWebRequest.GetRequestStream();
				requestStream.Write(requestBytes, 0, requestBytes.Length);
				requestStream.Close();

				WebResponse webResponse = httpWebRequest.GetResponse();
				Stream responseStream = webResponse.GetResponseStream();
				StreamReader responseStreamReader = new StreamReader(responseStream);
				json = responseStreamReader.ReadToEnd();
				responseStreamReader.Close();
				webResponse.Close();

				// Create local folder data if it doesn't exists
				string folder = new FlightplansFolder().GetFolder(activity);

				// The folder is only created after the server has answered.
				if (!Directory.Exists(folder))
				{
					Directory.CreateDirectory(folder);
					// Toasts must run on the UI thread.
					activity.RunOnUiThread(() => Toast.MakeText(activity, activity.GetString(Resource.String.DownloadFlightplanCreateFolder) + folder, ToastLength.Short).Show());
				}

				// Write Flightplan File
				using (StreamWriter streamWriter = new StreamWriter(newFilename))
				{
					// The server's reply is saved as the flight plan file.
					streamWriter.Write(json);
				}
			}
			catch
			{
				// Cannot read web service return blank file.
				json = string.Empty;
				// An exception anywhere in the request, folder creation or write leads here. The
				// file name is shown in the failure message.
				activity.RunOnUiThread(() => Toast.MakeText(activity, activity.GetString(Resource.String.DownloadFlightplanFail) + newFilename, ToastLength.Long).Show());
				activity.RunOnUiThread(() => Toast.MakeText(activity, activity.GetString(Resource.String.DownloadFlightplanCheckFormat), ToastLength.Long).Show());
			}

			// Cannot read web file
			if (json != string.Empty)
			{
				// The success toast only appears when the reply was non-empty, so an empty body
				// gets neither a success nor a failure toast.
				activity.RunOnUiThread(() => Toast.MakeText(activity, activity.GetString(Resource.String.DownloadFlightplanFinished), ToastLength.Long).Show());
			}
			
			// Returns true whatever the outcome; all feedback has already been given by the
			// toasts.
			return true;
		}

		protected override void OnPostExecute(Java.Lang.Object result)
		{
			base.OnPostExecute(result);
		}
	}
}
