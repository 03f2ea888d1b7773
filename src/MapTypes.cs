/*
 * Dialog-style list of base maps. OnCreate builds a fixed list of entries from resources, and
 * MapTypesAdapter draws one row per entry. A tap uses the row position to pick the entry. It then
 * sends that entry's file name to the global WebView through a script URL, saves its integer type
 * under the MapType preference, and closes the activity.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Widget;
using Android.Webkit;

namespace QuickPlan.Source
{
	[Activity (Label = "Base Maps", Theme = "@style/QuickPlanDialog")]			
	public class MapTypes : ListActivity
	{
		public WebView webview { get; set; }

		/// <summary>
		/// Each tuple is (title, detail text, drawable id, map file name, map type id). Rows are
		/// shown in this list's order, and a tapped position indexes straight back into it.
		/// </summary>
		private List<Tuple<string, string, int, string, int>> items;

		protected override void OnCreate (Bundle bundle)
		{
			base.OnCreate (bundle);

			// Every value comes from string, drawable and integer resources, so titles, files and
			// type ids change there, not here.
			items = new List<Tuple<string, string, int, string, int>>();
			items.Add(new Tuple<string, string, int, string, int>(GetText(Resource.String.MapTypesJeppGeoEurope), 
				GetText(Resource.String.MapTypesJeppGeoEuropeDetail), 
				Resource.Drawable.jeppgeopiceurope, 
				GetText(Resource.String.MapTypesJeppGeoEuropeFilename),
				Resources.GetInteger(Resource.Integer.GuiMapTypeJeppGeoEurope)));
			items.Add(new Tuple<string, string, int, string, int>(GetText(Resource.String.MapTypesJeppGeoUS), 
				GetText(Resource.String.MapTypesJeppGeoUSDetail), 
				Resource.Drawable.jeppgeopicus, 
				GetText(Resource.String.MapTypesJeppGeoUSFilename),
				Resources.GetInteger(Resource.Integer.GuiMapTypeJeppGeoUS)));
			items.Add(new Tuple<string, string, int, string, int>(GetText(Resource.String.MapTypesJeppTopoUSA), 
				GetText(Resource.String.MapTypesJeppTopoUSADetail), 
				Resource.Drawable.terrain, 
				GetText(Resource.String.MapTypesJeppTopoUSAFilename),
				Resources.GetInteger(Resource.Integer.GuiMapTypeJeppTopoUSA)));
			items.Add(new Tuple<string, string, int, string, int>(GetText(Resource.String.MapTypesLoResICAOProg), 
				GetText(Resource.String.MapTypesLoResICAOProgDetail), 
				Resource.Drawable.icao, 
				GetText(Resource.String.MapTypesLoResICAOProgFilename),
				Resources.GetInteger(Resource.Integer.GuiMapTypeLoResICAOProg)));
			items.Add(new Tuple<string, string, int, string, int>(GetText(Resource.String.MapTypesLoResWACMap), 
				GetText(Resource.String.MapTypesLoResWACMapDetail), 
				Resource.Drawable.vfrwac, 
				GetText(Resource.String.MapTypesLoResWACMapFilename),
				Resources.GetInteger(Resource.Integer.GuiMapTypeLoResWACMap)));
			items.Add(new Tuple<string, string, int, string, int>(GetText(Resource.String.MapTypesLoResSectE), 
				GetText(Resource.String.MapTypesLoResSectEDetail), 
				Resource.Drawable.vfrsec, 
				GetText(Resource.String.MapTypesLoResSectEFilename),
				Resources.GetInteger(Resource.Integer.GuiMapTypeLoResSectE)));	
			items.Add(new Tuple<string, string, int, string, int>(GetText(Resource.String.MapTypesLoResSectW), 
				GetText(Resource.String.MapTypesLoResSectWDetail), 
				Resource.Drawable.vfrsecw, 
				GetText(Resource.String.MapTypesLoResSectWFilename),
				Resources.GetInteger(Resource.Integer.GuiMapTypeLoResSectW)));	
			items.Add(new Tuple<string, string, int, string, int>(GetText(Resource.String.MapTypesLoResICAOWorld), 
				GetText(Resource.String.MapTypesLoResICAOWorldDetail), 
				Resource.Drawable.icaowld, 
				GetText(Resource.String.MapTypesLoResICAOWorldFilename),
				Resources.GetInteger(Resource.Integer.GuiMapTypeLoResICAOWorld)));	
			// Drawables can be shared between entries: the low and high resolution sectionals both
			// use vfrsec, and four entries use geopolass.
			items.Add(new Tuple<string, string, int, string, int>(GetText(Resource.String.MapTypesHiResVFRSecE), 
				GetText(Resource.String.MapTypesHiResVFRSecEDetail), 
				Resource.Drawable.vfrsec, 
				GetText(Resource.String.MapTypesHiResVFRSecEFilename),
				Resources.GetInteger(Resource.Integer.GuiMapTypeHiResVFRSecE)));
			items.Add(new Tuple<string, string, int, string, int>(GetText(Resource.String.MapTypesHiResVFRSecW), 
				GetText(Resource.String.MapTypesHiResVFRSecWDetail), 
				Resource.Drawable.vfrsecw, 
				GetText(Resource.String.MapTypesHiResVFRSecWFilename),
				Resources.GetInteger(Resource.Integer.GuiMapTypeHiResVFRSecW)));
			items.Add(new Tuple<string, string, int, string, int>(GetText(Resource.String.MapTypesHiResWACMap), 
				GetText(Resource.String.MapTypesHiResWACMapDetail), 
				Resource.Drawable.vfrwac, 
				GetText(Resource.String.MapTypesHiResWACMapFilename),
				Resources.GetInteger(Resource.Integer.GuiMapTypeHiResWACMap)));
			items.Add(new Tuple<string, string, int, string, int>(GetText(Resource.String.MapTypesGeoPolHigh), 
				GetText(Resource.String.MapTypesGeoPolHighDetail), 
				Resource.Drawable.geopolass, 
				GetText(Resource.String.MapTypesGeoPolHighFilename),
				Resources.GetInteger(Resource.Integer.GuiMapTypeGeoPolHigh)));	
			items.Add(new Tuple<string, string, int, string, int>(GetText(Resource.String.MapTypesGeoPolLow), 
				GetText(Resource.String.MapTypesGeoPolLowDetail), 
				Resource.Drawable.geopolass, 
				GetText(Resource.String.MapTypesGeoPolLowFilename),
				Resources.GetInteger(Resource.Integer.GuiMapTypeGeoPolLow)));	
			items.Add(new Tuple<string, string, int, string, int>(GetText(Resource.String.MapTypesWorld), 
				GetText(Resource.String.MapTypesWorldDetail), 
				Resource.Drawable.geopolass, 
				GetText(Resource.String.MapTypesWorldFilename),
				Resources.GetInteger(Resource.Integer.GuiMapTypeWorld)));	
			items.Add(new Tuple<string, string, int, string, int>(GetText(Resource.String.MapTypesGeoPolHighLow), 
				GetText(Resource.String.MapTypesGeoPolHighLowDetail), 
				Resource.Drawable.geopolass, 
				GetText(Resource.String.MapTypesGeoPolHighLowFilename),
				Resources.GetInteger(Resource.Integer.GuiMapTypeGeoPolHighLow)));	

			// The adapter gets this same list, so the row position in OnListItemClick matches the
			// index in items.
			ListAdapter = new MapTypesAdapter(this, items);
		}

		protected override void OnListItemClick(ListView l, Android.Views.View v, int position, long id)
		{
			// For example, tapping the third row gives position 2, the JeppTopoUSA entry, as long
			// as no entry above it has been moved.
			var item = items[position];	
			// JSSetMapTypeFile is a format string whose {0} receives the map file name (Item4).
			Globals.webview.LoadUrl(String.Format(GetString(Resource.String.JSSetMapTypeFile), item.Item4));

			// Save map type so it can be restored on restart
			var prefs = Android.Preferences.PreferenceManager.GetDefaultSharedPreferences(this.Application);
			ISharedPreferencesEditor editor = prefs.Edit();
			// The type id is stored as a string, so anything reading MapType must parse it back to
			// an integer.
			editor.PutString(GetString(Resource.String.MapType), Convert.ToString(item.Item5)); // store value
			// Commit writes synchronously, so the choice is saved before Finish closes the list.
			editor.Commit();

			this.Finish();
		}
	}
}
