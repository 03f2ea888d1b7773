/*
 * General settings screen loaded from the prefs XML, with a title that shows the installed
 * package's version name.
 */
using System;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Preferences;

namespace QuickPlan.Source
{
    [Activity]
	public class Preferences : PreferenceActivity
    {
		protected override void OnCreate(Bundle bundle)
		{
			base.OnCreate(bundle);

			PackageInfo pInfo = PackageManager.GetPackageInfo(PackageName, 0);

			Title = String.Format("QuickPlan Preferences (Version {0})", pInfo.VersionName);

			// Set GUI
			AddPreferencesFromResource(Resource.Xml.prefs);
		}
    }
}
