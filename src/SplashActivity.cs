/*
 * Launcher screen that waits 2000 ms in OnCreate and then starts Main. NoHistory keeps it off the
 * back stack.
 */
using Android.App;
using Android.OS;

namespace QuickPlan.Source
{
	[Activity (MainLauncher = true, Icon = "@drawable/icon", Theme="@style/Theme.Splash", NoHistory = true)]			
	public class SplashActivity : Activity 
	{
		protected override void OnCreate (Bundle bundle)
		{
			base.OnCreate (bundle);

			SystemClock.Sleep(2000);

			StartActivity (typeof(Main));
		}
	}
}
