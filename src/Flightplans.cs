/*
 * Lists the plan files found under the flight plan folder and loads the tapped one. OnCreate first
 * clears the cached files if the clear-cache preference is set. It then lists every file in the
 * folder and its subfolders with a placeholder type and the file name without extension as
 * description. Finally it starts UpdateFlightplanTypesTask1 with the same list and adapter. A tap
 * passes the matching Flightplan to LoadFlightplanTask1, which posts the file, draws the returned
 * route in Globals.webview and finishes this activity.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Preferences;

namespace QuickPlan.Source
{
    [Activity(Label = "Available Flightplans", Theme = "@style/QuickPlanDialog")]
    public class Flightplans : ListActivity
    {
        #region STATE VARIABLES

        /// <summary>
        /// The adapter is built over this same list, so a row position indexes it directly in
        /// OnListItemClick.
        /// </summary>
        private List<Flightplan> flightplans;

        #endregion

        #region PUBLIC METHODS

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            // Clear the cache if the preference asks for it.
            this.ConditionalClearFlightplanCache();

            this.flightplans = new List<Flightplan>();

            // The folder is on external storage and is named by the virtual airline preference; it
            // is created on first use.
            var folder = new FlightplansFolder().GetFolder(this);

            if (!Directory.Exists(folder))
            {
                Directory.CreateDirectory(folder);
            }

            if (Directory.Exists(folder))
            {
                // Every file is listed whatever its extension, including files in subfolders.
                var files = Directory.GetFiles(folder, "*.*", SearchOption.AllDirectories);
                foreach (var file in files)
                {
                    // Key is left at 0 and IconFilename at null here. LoadFlightplanTask1 posts
                    // whatever value Key holds when the row is tapped.
                    this.flightplans.Add(new Flightplan() { Type = this.GetString(Resource.String.unknown), Description = System.IO.Path.GetFileNameWithoutExtension(file), Filename = file });
                }
            }
          
            this.ListAdapter = new FlightplansAdapter(this, this.flightplans);
            new UpdateFlightplanTypesTask1(this, this.flightplans, this.GetString(Resource.String.flightplanserverdbfetchurlkey), ListAdapter).Execute();
        }

        protected override void OnListItemClick(ListView l, View v, int position, long id)
        {
           base.OnListItemClick(l, v, position, id);

            var flightplan = flightplans[position];
            new LoadFlightplanTask1(this, flightplan, this.GetString(Resource.String.flightplanserverdbfetchurlkey)).Execute();
        }

        /// <summary>
        /// Deletes the entitlement cache, the flightplan cache and the plan types file from local
        /// storage, once each time the preference is switched on.
        /// </summary>
        private void ConditionalClearFlightplanCache()
        {
            if (this.ShouldClearCache())
            {
                string entitlementCacheFilename = this.GetString(Resource.String.entitlement_cachefile);
                string flightplanCacheFilename = this.GetString(Resource.String.flightplan_cachefile);
                string planTypesFilename = this.GetString(Resource.String.flightplantypes_file);


                // Only the top level of the folder is searched. Matching on "/" plus the name ties
                // the match to the start of a file name. A longer name that begins with it, such
                // as one with an added suffix, is deleted too.
                var files = Directory.GetFiles(Globals.GetLocalStorageFolder());

                foreach (var file in files)
                {
                    if (file.Contains("/" + entitlementCacheFilename))
                    {
                        File.Delete(file);
                    }

                    if (file.Contains("/" + flightplanCacheFilename))
                    {
                        File.Delete(file);
                    }

                    if (file.Contains("/" + planTypesFilename))
                    {
                        File.Delete(file);
                    }
                }
            }
        }

        private bool ShouldClearCache()
        {
            var preferences = PreferenceManager.GetDefaultSharedPreferences(this.Application);
            bool shouldClearCache = preferences.GetBoolean(this.GetString(Resource.String.clearcache), false);
            // When the preference is true, it is written back as false before returning. The
            // clearing therefore runs on this OnCreate only, not on later ones.
            if (shouldClearCache)
            {
                var preferenceEditor = preferences.Edit();
                preferenceEditor.PutBoolean(this.GetString(Resource.String.clearcache), false);
                preferenceEditor.Commit();
            }

            return shouldClearCache;
        }

        #endregion
    }

    public class FlightplansAdapter : ArrayAdapter<Flightplan> 
    {
		#region STATE VARIABLES
     
        private Activity context;

        #endregion
		
		#region CONSTRUCTOR

		public FlightplansAdapter(Activity context, List<Flightplan> objects) : base(context, Android.Resource.Id.Text1, objects) 
		{
			this.context = context;
		}

        #endregion
		
		#region PUBLIC METHODS

        private Bitmap GetIconImage(string filename)
        {
            return BitmapFactory.DecodeFile(filename);
        }

        public override View GetView (int position, View convertView, ViewGroup parent)
		{
            // A new row is inflated on every call, and the icon is decoded from IconFilename each
            // time the row is shown.
            var view = context.LayoutInflater.Inflate(Resource.Layout.flightplan_listview, null);

            var item = this.GetItem(position);
			
			view.FindViewById<TextView>(Resource.Id.planTypeName).Text = item.Type;
			view.FindViewById<TextView>(Resource.Id.planTypeDescription).Text = item.Description;
			view.FindViewById<ImageView>(Resource.Id.planTypeIconImage).SetImageBitmap(this.GetIconImage(item.IconFilename));			
            view.FindViewById<TextView>(Resource.Id.planTypeFilename).Text = item.Filename;
			return view;
		}
		
		#endregion
    }
}
