/*
 * Applies the stored navaid layer choices to a web map by loading JavaScript URLs into the given
 * WebView. The script from JSHideRouteCities always runs first. Then one show script runs for each
 * of six boolean preferences that is set; a missing key counts as off. The keys are the same ones
 * the Navaids settings screen writes.
 */
using System;
using Android.App;
using Android.Preferences;
using Android.Webkit;

namespace QuickPlan.Source
{
	public class HideShowNavaids
	{
		private WebView webview;
		private Application application;

		/// <summary>
		/// The scripts are sent during construction, so the WebView must already hold the page that
		/// defines these functions.
		/// </summary>
		public HideShowNavaids(Application application, WebView webview)
		{
			this.webview = webview;
			this.application = application;
			DoHideShowNavaids();
		}

		private void DoHideShowNavaids()
		{
			var prefs = Android.Preferences.PreferenceManager.GetDefaultSharedPreferences(application);

			// Runs before any show script, so the show scripts act after it.
			webview.LoadUrl(application.GetString(Resource.String.JSHideRouteCities));

			// Each preference defaults to false, so a layer never saved as on stays off.
			if (prefs.GetBoolean(application.GetString(Resource.String.NavaidsCities), false) == true)
			{
				webview.LoadUrl(application.GetString(Resource.String.JSShowRouteCities));
			}
			if (prefs.GetBoolean(application.GetString(Resource.String.NavaidsFIR), false) == true)
			{
				webview.LoadUrl(application.GetString(Resource.String.JSShowRouteFIR));
			}
			if (prefs.GetBoolean(application.GetString(Resource.String.NavaidsNDB), false) == true)
			{
				webview.LoadUrl(application.GetString(Resource.String.JSShowRouteNDB));
			}
			if (prefs.GetBoolean(application.GetString(Resource.String.NavaidsRoutes), false) == true)
			{
				webview.LoadUrl(application.GetString(Resource.String.JSShowRouteAirway));
			}
			if (prefs.GetBoolean(application.GetString(Resource.String.NavaidsVOR), false) == true)
			{
				webview.LoadUrl(application.GetString(Resource.String.JSShowRouteVOR));
			}
			if (prefs.GetBoolean(application.GetString(Resource.String.NavaidsWPT), false) == true)
			{
				webview.LoadUrl(application.GetString(Resource.String.JSShowRouteWPT));
			}
		}
	}
}
