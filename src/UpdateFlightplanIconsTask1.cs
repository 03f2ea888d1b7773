using System;
using System.Collections.Generic;
using System.IO;
using System.Json;
using System.Net;
using System.Text;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Widget;

namespace QuickPlan.Source
{
	/// <summary>
	/// Downloads one PNG icon per plan type when missing, then points each flight plan at its icon
	/// file.
	/// </summary>
	public class UpdateFlightplanIconsTask1 : AsyncTask
	{
		private Context context;
		private List<Flightplan> flightplans;
		private string url;
		private IListAdapter listAdapter;
		private ProgressDialog progress;

		public UpdateFlightplanIconsTask1(Context context, List<Flightplan> flightplans, string url, 
			IListAdapter listAdapter, ProgressDialog progress)
		{
			this.context = context;
			this.flightplans = flightplans;
			this.url = url;
			this.listAdapter = listAdapter;
			this.progress = progress;
		}

		protected override void OnPreExecute()
		{
			base.OnPreExecute();
		}

		protected override Java.Lang.Object DoInBackground(params Java.Lang.Object[] @params)
		{
			// Get the request string and convert into a byte array
			string request = context.GetString(Resource.String.PlanIconPngRequest);

			// Get the the name of the flightplan types file
			String filename = new FlightplanTypesFilename().GetFilename(context);

			// Set the the flight plan form list
			JsonValue plankeys;
			// Reads the plan types file written by an earlier task.
			using (StreamReader streamReader = new StreamReader(filename))
			{
				plankeys = JsonValue.Parse(streamReader.ReadToEnd());
			}

			// Get the plankey icon filename 
			var iconFilenamePrefix = context.GetString(Resource.String.PlanIconPngFilenameSuffix);

			// Download each plan type Png Icon and decode into a local bitmap file
			for (int i = 0; i < plankeys.Count; i++)
			{
				string plankey = plankeys[i]["PlanKey"].ToString();
				string filenameIconDownload = System.IO.Path.Combine(Globals.GetLocalStorageFolder(), iconFilenamePrefix + plankey);

				// An icon already on disk is never fetched again.
				if (!System.IO.File.Exists(filenameIconDownload))
				{
					// The plan key is added to the end of the request body.
					string requestIconPlankeyWithPlanID = request + plankey;
					byte[] requestBytes = System.Text.Encoding.UTF8.GetBytes(requestIconPlankeyWithPlanID);

					try
					{
						// PNG Request
						HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(url);
						httpWebRequest.Method = context.GetString(Resource.String.HttpPost);
						httpWebRequest.ContentType = context.GetString(Resource.String.HttpContentType);
						httpWebRequest.ContentLength = requestBytes.Length;
						httpWebRequest.ReadWriteTimeout = context.Resources.GetInteger(Resource.Integer.GuiJSONNavAidRequestTimeout);

						Stream requestStream = httpWebRequest.GetRequestStream();
						requestStream.Write(requestBytes, 0, requestBytes.Length);
						requestStream.Close();

						WebResponse webResponse = httpWebRequest.GetResponse();
						Stream responseStream = webResponse.GetResponseStream();

						// The stream is decoded before the response is closed.
						Bitmap imgBitmap = BitmapFactory.DecodeStream(responseStream);

						webResponse.Close();

						using (var file = new FileStream(filenameIconDownload, FileMode.Create, FileAccess.ReadWrite))
						{
							// The icon is stored as PNG at quality 100; PNG ignores the quality
							// value.
							imgBitmap.Compress(Bitmap.CompressFormat.Png, 100, file);
						}
					}
					catch
					{
						// Cannot download icon: drop a file left empty (no image in the reply) so the
						// icon is fetched again next time
						System.IO.File.Delete(filenameIconDownload);
					}
				}
			}

			// Setup Flight Plan image file names
			foreach (var flightplan in flightplans)
			{
				// A path is set even when no icon was downloaded for that key.
				flightplan.IconFilename = System.IO.Path.Combine(Globals.GetLocalStorageFolder(), iconFilenamePrefix + flightplan.Key);
			}

			return true;
		}

		protected override void OnPostExecute(Java.Lang.Object result)
		{
			base.OnPostExecute(result);
			((FlightplansAdapter)listAdapter).NotifyDataSetChanged();
			// The dialog is dismissed here, as the last task of the list's load.
			progress.Dismiss();
		}
	}
}
