using System;
using System.Collections.Generic;
using System.IO;
using System.Json;
using System.Net;
using System.Text;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Preferences;
using Android.Views;
using Android.Widget;

namespace QuickPlan.Source
{
	/// <summary>
	/// First save step: fetches the plan types into their file, then fills the type spinner and
	/// opens the save dialog.
	/// </summary>
	public class SaveFlightplanTask1 : AsyncTask
	{
		private Context context;
		private string url;
		private View view;
		private ProgressDialog progress;
		private AlertDialog dialog;

		public SaveFlightplanTask1(Context context, string url, View view, ProgressDialog progress, AlertDialog dialog)
		{
			this.context = context;
			this.url = url;
			this.view = view;
			this.progress = progress;
			this.dialog = dialog;
		}

		protected override void OnPreExecute()
		{
			base.OnPreExecute();
		}

		protected override Java.Lang.Object DoInBackground(params Java.Lang.Object[] @params)
		{
			// Json request for Flightplan File
			string json;

			// Get the name of the flightplan types file
			string filename = new FlightplanTypesFilename().GetFilename(context);

			// Write the HTTP Request
			string request = context.GetString(Resource.String.RefreshPlankeySort);
			// The request body is sent as UTF-8 bytes, and ContentLength must equal this byte
			// count.
			byte[] requestBytes = System.Text.Encoding.UTF8.GetBytes(request);

			try
			{
				// Json Request
				HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(url);
				httpWebRequest.Method = context.GetString(Resource.String.HttpPost);
				httpWebRequest.ContentType = context.GetString(Resource.String.HttpContentType);
				httpWebRequest.ContentLength = requestBytes.Length;
				// ReadWriteTimeout limits stream reads and writes only, not connecting.
				httpWebRequest.ReadWriteTimeout = context.Resources.GetInteger(Resource.Integer.GuiJSONNavAidRequestTimeout);

				// Write the HTTP Request
				Stream requestStream = httpWebRequest.GetRequestStream();
				requestStream.Write(requestBytes, 0, requestBytes.Length);
				requestStream.Close();

				// Json Response
				WebResponse webResponse = httpWebRequest.GetResponse();
				Stream responseStream = webResponse.GetResponseStream();
				StreamReader responseStreamReader = new StreamReader(responseStream);
				json = responseStreamReader.ReadToEnd();
				responseStreamReader.Close();
				webResponse.Close();
			}
			catch
			{
				// Cannot read web service: keep the last plan types, or none if there are none yet.
				json = FlightplanUtils.GetFlightplanFromDisk(filename) ?? "[]";
			}
			
			// Write Flightplan File
			using (StreamWriter streamWriter = new StreamWriter(filename))
			{
				streamWriter.Write(json);
			}

			return true;
		}

		protected override void OnPostExecute(Java.Lang.Object result)
		{
			base.OnPostExecute(result);

			// Get the the name of the flightplan types file
			String filename = new FlightplanTypesFilename().GetFilename(context);

			// Set the the flight plan form list
			JsonValue plankeys;
			using (StreamReader streamReader = new StreamReader(filename))
			{
				plankeys = JsonValue.Parse(streamReader.ReadToEnd());
			}

			// Populate the flight plan types (exclude route flight plan and disabled)
			var planKeyRouteFlightPlan = context.Resources.GetInteger(Resource.Integer.GuiPlanKeyRouteFlightPlan);
			var planKeyEnabled = context.Resources.GetInteger(Resource.Integer.GuiPlanKeyEnabled);

			List<string> flightplanTypes = new List<string>();
			for (int i = 0; i < plankeys.Count; i++)
			{
				// The route plan type and disabled types are left out of the spinner.
				if (((int)plankeys[i]["PlanKey"] != planKeyRouteFlightPlan) &&
					((int)plankeys[i]["Enabled"] == planKeyEnabled))
				{
					flightplanTypes.Add((string)plankeys[i]["ShortDesc"]);
				}
			}

			ArrayAdapter<string> flightplansTypesAdapter = new ArrayAdapter<string>(context, Android.Resource.Layout.SimpleSpinnerItem, flightplanTypes);
			flightplansTypesAdapter.SetDropDownViewResource(Android.Resource.Layout.SimpleSpinnerDropDownItem);

			var spinner = view.FindViewById<Spinner>(Resource.Id.flightPlanTypeSpinner);
			spinner.Adapter = flightplansTypesAdapter;

			// Set default to last plan type (prevents accidently uploading to QuickPlan)
			ISharedPreferences prefs = PreferenceManager.GetDefaultSharedPreferences(context);
			// The stored spinner index is a string and defaults to "0"; the saved index must still
			// fit the filtered list.
			int position = Java.Lang.Integer.ParseInt(prefs.GetString(context.GetString(Resource.String.PrefStatePlanTypeSpinner), "0"));
			spinner.SetSelection(position);

			// Close dialog
			progress.Dismiss();
			// With no plan type known (no server yet) there is nothing to save as.
			if (flightplanTypes.Count == 0)
			{
				Toast.MakeText(context, context.GetString(Resource.String.DownloadFlightplanFail), ToastLength.Long).Show();
				return;
			}
			// The dialog only opens after the spinner has been filled.
			dialog.Show();
		}
	}
}
