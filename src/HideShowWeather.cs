/*
 * Applies the stored weather-layer choices to a WebView, and creating an instance is the whole
 * use: the constructor keeps the application and view and replays the choices at once. It first
 * loads the hide command, then loads one show command for each layer whose boolean preference is
 * set, in a fixed order.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using Android.Preferences;

namespace QuickPlan.Source
{
    public class HideShowWeather
    {
        private WebView webview;
        private Application application;


		public HideShowWeather(Application application, WebView webview)
        {
			this.webview = webview;
            this.application = application;
			// The commands are sent during construction, so there is no separate call to apply
			// them.
			DoHideShowWeather();
        }
		
		
		void DoHideShowWeather()
        {
            // Get a handle to the shared preferences
            //
            ISharedPreferences sharedPreferences = PreferenceManager.GetDefaultSharedPreferences(application);
        
			// Because the hide command is loaded before any show command, the only layers
			// requested after it are the ones checked below.
			webview.LoadUrl(application.GetString(Resource.String.CommandHideWeather));
		
		  	// Each preference key is the resource string that names the menu item. A missing
		  	// preference reads as false, so a layer that was never set stays hidden.
		  	if (sharedPreferences.GetBoolean(application.GetString(Resource.String.MenuItemName_WindAltMetar), false)) {
		      webview.LoadUrl(application.GetString(Resource.String.CommandShowWindAltMetar));}
			
		  	if (sharedPreferences.GetBoolean(application.GetString(Resource.String.MenuItemName_VatsimBooking), false)) {
		      webview.LoadUrl(application.GetString(Resource.String.CommandShowVatsimBooking));}
			
		  	if (sharedPreferences.GetBoolean(application.GetString(Resource.String.MenuItemName_StormAlert), false)) {
		      webview.LoadUrl(application.GetString(Resource.String.CommandShowStormAlert));}
			
		  	if (sharedPreferences.GetBoolean(application.GetString(Resource.String.MenuItemName_WeatherVis), false)) {
		      webview.LoadUrl(application.GetString(Resource.String.CommandShowWeatherVis));}
			
		  	if (sharedPreferences.GetBoolean(application.GetString(Resource.String.MenuItemName_WeatherRadar), false)) {
		      webview.LoadUrl(application.GetString(Resource.String.CommandShowWeatherRadar));}
			
		  	if (sharedPreferences.GetBoolean(application.GetString(Resource.String.MenuItemName_Temperature), false)) {
		      webview.LoadUrl(application.GetString(Resource.String.CommandShowTemperature));}
        }
    }
}
