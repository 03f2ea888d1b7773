/*
 * Builds the three paths used for flight plans. The plan folder is on external storage and is
 * named by the virtual airline preference. The plan-types and plan-cache files sit under
 * Globals.GetLocalStorageFolder(). Each GetFolder or GetFilename call rereads its preference or
 * resource.
 */
using System;
using System.IO;
using System.Text;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Preferences;
using Android.Runtime;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using Java.Lang;
using Newtonsoft.Json.Linq;

namespace QuickPlan.Source
{
    public class FlightplansFolder
    {
        public FlightplansFolder()
        {
        }

        public string GetFolder(Context context)
        {
            var sharedPreferences = PreferenceManager.GetDefaultSharedPreferences(context);
            var virtualairline = sharedPreferences.GetString(context.GetString(Resource.String.prefcustomer_virtualairline), context.GetString(Resource.String.defaultflightplanfoldername));
            // With the preference unset, the folder name comes from the
            // defaultflightplanfoldername resource.
            var dir = Path.Combine(Android.OS.Environment.ExternalStorageDirectory.ToString(), virtualairline);

            return dir;
        }
    }

    public class FlightplanTypesFilename
    {
        public FlightplanTypesFilename()
        {
        }

        public string GetFilename(Context context)
        {
            return Path.Combine(Globals.GetLocalStorageFolder(), context.GetString(Resource.String.flightplantypes_file));
        }
    }

    public class FlightplanCacheFilename
    {
        public FlightplanCacheFilename()
        {
        }

        public string GetFilename(Context context)
        {
            // This file name and the one in FlightplanTypesFilename are the resources Flightplans
            // deletes when the clear-cache preference is set.
            return Path.Combine(Globals.GetLocalStorageFolder(), context.GetString(Resource.String.flightplan_cachefile));
        }
    }
}
