using System;
using System.Collections.Generic;
using System.IO;
using System.Json;
using System.Net;
using System.Text;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Widget;

namespace QuickPlan.Source
{
	/// <summary>
	/// Refreshes the plan types file, gives each flight plan a key and type from its file
	/// extension, then starts the icon download.
	/// </summary>
	public class UpdateFlightplanTypesTask1 : AsyncTask
	{
		private Context context;
		private List<Flightplan> flightplans;
		private string url;
		private IListAdapter listAdapter;
		private ProgressDialog progress;

		public UpdateFlightplanTypesTask1(Context context, List<Flightplan> flightplans, string url, IListAdapter listAdapter)
		{
			this.context = context;
			this.flightplans = flightplans;
			this.url = url;
			this.listAdapter = listAdapter;
		}

		protected override void OnPreExecute()
		{
			base.OnPreExecute();

			// The progress dialog is created here and passed to the icon task, which dismisses it.
			progress = ProgressDialog.Show(context, context.GetString(Resource.String.DualMap), context.GetString(Resource.String.msg_LoadingFlightPlans));
		}

		protected override Java.Lang.Object DoInBackground(params Java.Lang.Object[] @params)
		{
			// Json request for Flightplan File
			string json;

			// Get the name of the flightplan types file
			string filename = new FlightplanTypesFilename().GetFilename(context);

			// Write the HTTP Request
			string request = context.GetString(Resource.String.RefreshPlankeySort);
			byte[] requestBytes = System.Text.Encoding.UTF8.GetBytes(request);

			try
			{
				// Json Request
				HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(url);
				httpWebRequest.Method = context.GetString(Resource.String.HttpPost);
				httpWebRequest.ContentType = context.GetString(Resource.String.HttpContentType);
				httpWebRequest.ContentLength = requestBytes.Length;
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

			// Get the the name of the flightplan types file abd the flightplan id to type cache
			var filename = new FlightplanTypesFilename().GetFilename(context);
			var cachename = new FlightplanCacheFilename().GetFilename(context);

			// Set the the flight plan form list
			JsonValue plankeys;
			using (StreamReader streamReader = new StreamReader(filename))
			{
				plankeys = JsonValue.Parse(streamReader.ReadToEnd());
			}

			// Get the id to type cache
			var cache = FlightplanUtils.GetPlanTypeCache(cachename);

			// Flightplan is converted to Plankey using the server database.
			string unknownPlanTypeDesc = context.GetString(Resource.String.UnknownFlightPlanTypeDesc);

			// Flightplan cache is used for unkown flightplans so they only need to be looked up once
			// They will not be cached until they are opened

			// Flightplan will add the plankey and plantype to the Flightplan object
			var planRouteFlightPlanTypeKey = context.Resources.GetInteger(Resource.Integer.GuiPlanKeyRouteFlightPlan);

			foreach (var flightplan in flightplans)
			{
				// Every plan starts as the route plan key with the unknown type until a match is
				// found.
				flightplan.Key = planRouteFlightPlanTypeKey; 
				flightplan.Type = unknownPlanTypeDesc;

				// The extension is lower-cased without its dot; a file with no extension gives an
				// empty string.
				var extension = Path.GetExtension(flightplan.Filename).ToLower().TrimStart(new char[] { '.' });

				for (int i = 0; i < plankeys.Count; i++)
				{
					// Only add flightplan if the flightplan extension is has only one matching plankey
					if (extension != string.Empty && (string)plankeys[i]["FileExt"] == extension && 
						(int)plankeys[i]["DuplicateExt"] != 1)
					{					
						flightplan.Key = (int)plankeys[i]["PlanKey"];
						flightplan.Type = plankeys[i]["ShortDesc"];
						break;
					}
				}

				// Flightplan extension matches multiple plankeys or none: the cache holds the plan key
				// found for that file name, whatever its extension.
				if (flightplan.Type == unknownPlanTypeDesc && cache.ContainsKey(flightplan.Filename))
				{
					flightplan.Key = cache[flightplan.Filename];
					flightplan.Type = FlightplanUtils.GetPlanTypeDescFromPlankey(plankeys, flightplan.Key);
				}

				((FlightplansAdapter)listAdapter).NotifyDataSetChanged();

				// Flightplan not found in plankey or cache forward this flight plan name to the server for plantype lookup.
				if (flightplan.Type == unknownPlanTypeDesc)
				{
					// Each plan still unknown gets its own server lookup task.
					var flightplanTask = new UpdateFlightplanTypesTask2(context, flightplan, url, listAdapter);
					flightplanTask.Execute();
				}
			}

			// Update Flight plan type icons on page
			var flightplansIconTask = new UpdateFlightplanIconsTask1(context, flightplans, url, listAdapter, progress);
			flightplansIconTask.Execute();
		}
	}
}
