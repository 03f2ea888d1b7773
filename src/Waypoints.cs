using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using Android.OS;
using Android.Preferences;
using System.Collections.Generic;
using System.Json;
using Android.Webkit;
using System;

namespace QuickPlan.Source
{
    /// <summary>
    /// Waypoint list with an altitude editor header. It returns either a clicked lat/lon or an
    /// "altchanged" flag to the caller.
    /// </summary>
    [Activity(Label = "QuickPlan Waypoints", Theme = "@style/QuickPlanDialog")]
    public class Waypoints : ListActivity
    {
        List<Waypoint> waypoints;
        System.Net.WebClient webclientMetadata;

        int altitudeFeet;
        int altitudeWhenLoaded;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            // Create header object (data entry cells), will be the first row in the grid
            View header = LayoutInflater.Inflate(Resource.Layout.WaypointsHeader, ListView, false);
            // The header takes list position 0, so every row position is one higher than its index
            // in waypoints.
            ListView.AddHeaderView(header, null, false);

            // Get the stored waypoint altitude and display it
            //
            this.altitudeFeet = this.GetStoredAltitude();
            // The value at load time is kept so OnBackPressed can report whether the altitude
            // changed.
            this.altitudeWhenLoaded = this.altitudeFeet;        // see below (user exit: does plan need to recalc?)
            // A delta of 0 only applies the 500 ft floor and shows the stored value.
            this.ChangeFlightplanAltitude(0);
                
            // Set widget listeners
            //
            var buttonAltitude = FindViewById<Button>(Resource.Id.button_increment1000);
            buttonAltitude.Click += delegate { this.ChangeFlightplanAltitude(1000); };
            buttonAltitude = FindViewById<Button>(Resource.Id.button_decrement1000);
            buttonAltitude.Click += delegate { this.ChangeFlightplanAltitude(-1000); };
            buttonAltitude = FindViewById<Button>(Resource.Id.button_increment100);
            buttonAltitude.Click += delegate { this.ChangeFlightplanAltitude(100); };
            buttonAltitude = FindViewById<Button>(Resource.Id.button_decrement100);
            buttonAltitude.Click += delegate { this.ChangeFlightplanAltitude(-100); };

            this.UpdateWaypointData();
        }
        
        // Screen "back" button: Inform the calling class as to whether the flightplan needs to be
        // (re-)calculated (default) or a new altitude was saved (otherwise)
        //
        public override void OnBackPressed()
        {
            this.SaveAltitude();                        // save updated altitude in preferences

            // "altchanged" is 1 only when the final value differs from the loaded one. Going 5500
            // to 6500 and back to 5500 reports 0.
            int status = this.altitudeWhenLoaded == this.altitudeFeet ? 0 : 1;

            // Send the info back to the calling class
            //
            var result = new Intent();
            result.PutExtra("altchanged", status);
            this.SetResult(Result.Ok, result);
            base.OnBackPressed();       // go back to Main, which will get the status in the above result setting
        }


        // Update displayed waypoint altitude
        //
        void ChangeFlightplanAltitude(int deltaFeet)
        {
            this.altitudeFeet += deltaFeet;
			// Floor of 500 ft. Example: 800 - 1000 gives -200, which is clamped to 500.
			this.altitudeFeet = this.altitudeFeet >= 500 ? this.altitudeFeet : 500;

            var textviewAltitude = FindViewById<TextView>(Resource.Id.textview_altitude);
            textviewAltitude.Text = string.Format("{0:N0}", this.altitudeFeet);            
        }


        // Return the last saved waypoint altitude or the default altitude (5500 feet)
        //
        int GetStoredAltitude()
        {
            ISharedPreferences sharedPreferences = PreferenceManager.GetDefaultSharedPreferences(this.Application);
            // 5500 is the default when no altitude has been saved yet.
            return sharedPreferences.GetInt(this.GetString(Resource.String.PrefKeyWaypointAltitude), 5500);
        }

        
        // Store the waypoint altitude in preferences (don't create preferences table)
        //
        void SaveAltitude()
        {
            ISharedPreferences sharedPreferences = PreferenceManager.GetDefaultSharedPreferences(this.Application);
            ISharedPreferencesEditor editor = sharedPreferences.Edit();
            editor.PutInt(this.GetString(Resource.String.PrefKeyWaypointAltitude), this.altitudeFeet);
            // Commit writes synchronously, so the value is stored before the activity returns.
            editor.Commit();	
        }


        // Build the up-to-date waypoint table and fill in the columns that don't
        // require grade altitude info from the server
        //
        // See http://forums.xamarin.com/discussion/1136/get-view-element-on-listview-item-click
        //
        void UpdateWaypointData()
        {
            // Rebuilt from scratch each time so it reflects Globals.LatestWaypoints, for example
            // after a delete.
            this.waypoints = new List<Waypoint>();
            
            double cumDistance = 0.0;
            string leg = null;

            var json = JsonValue.Parse(Globals.LatestWaypoints);

            // Needs at least departure and destination. With fewer entries the list stays empty.
            if (json.Count >= 2)        // "from" and "to" line
            {
                for (int i = 0; i < json.Count; i++)
                {
                    // Column 4 is the distance of the leg ending at this waypoint, so the running
                    // sum gives the cumulative distance. Example: legs 0, 12.3 and 8.1 give 20.4
                    // NM total.
                    cumDistance += json[i][4];

                    // Legs (distances between waypoints) for every
                    // but the last waypoint (tail -> destination)
                    //
                    if (i != json.Count - 1)
                    {
                        leg = string.Format("Leg {0} cumulative dist: {1:0.0} NM", i, cumDistance);
                    }
                    else
                    {
                        leg = string.Format("Total dist: {0:0.0} NM", cumDistance);
                    }

                    this.waypoints.Add(new Waypoint
                    {
                        Name =          json[i][2],
                        Description =   json[i][7],
                        Lat =           json[i][0],
                        Lon =           json[i][1],
                        Distance =      json[i][4],
                        HeadingTrue =   json[i][5],
                        HeadingMag =    json[i][6],
                        MaxLegAltFeet = (i == 0) ? "0" : "?",           // departure airport no clearance height
                        Kind =          json[i][3],
                        ExtraInfo =     (i == 0) ? null : leg,          // no leg info for departure airport
                    });
                }
            }

            // A new adapter is set on every rebuild. The long-click handler below is replaced, so
            // it stays subscribed once.
            ListAdapter = new WaypointsAdapter(this, this.waypoints);

            // Enable long-click on a list row (used to insert or delete waypoints)
            // http://docs.xamarin.com/android/tutorials/User_Interface_Basics/Lists_at_Run-Time/Handling_Item_Selection
            //
            this.ListView.LongClickable = true;
            this.ListView.ItemLongClick -= new EventHandler<AdapterView.ItemLongClickEventArgs>(this.OnListItemLongClick);
            this.ListView.ItemLongClick += new EventHandler<AdapterView.ItemLongClickEventArgs>(this.OnListItemLongClick);

            // Heights arrive asynchronously and only fill in MaxLegAltFeet on the rows already
            // built.
            this.UpdateWaypointAltitudes();
        }


        // Called when a row (not header) in the ListView is clicked
        //
        protected override void OnListItemClick(ListView l, View v, int position, long id)
        {
            base.OnListItemClick(l, v, position, id);

            // Get the item that was clicked (-1 for header row index)
            //
            var clickedItem = this.waypoints[position - 1];

            if (clickedItem != null)
            {
                // Send the lat/lon value for the waypoint back to the calling class,
                // so it can be displayed in the VATSIM map view
                //
                // The format to the web page MUST use periods ('.') for a decimal point
                //
                var latString = clickedItem.Lat.ToString().Replace(",", ".");
                // ToString uses the current culture, which may write "51,5". The map page needs
                // "51.5".
                var lonString = clickedItem.Lon.ToString().Replace(",", ".");
                string[] latlon = { latString, lonString };

                var result = new Intent();
                result.PutExtra("latlon", latlon);
                result.PutExtra("clicked", 1);
                this.SetResult(Result.Ok, result);
                // Finishing here returns to the caller without the "altchanged" extra. Only the
                // back button sends that.
                this.Finish();
            }
        }


        // React to long-click on an existing (non-departure/destination airport) waypoint: delete clicked waypoint
        //
        void OnListItemLongClick(object sender, AdapterView.ItemLongClickEventArgs e)
        {
            // Converts the list position to a waypoints index by subtracting the header row.
            int position = e.Position - 1;              // -1 to account for header inserted into waypoint list

            if (!Globals.LatestWaypointsAreFromFlightplanLoad)
            {
                // Can't insert/delete waypoint if we don't have a flightplan that belongs in the waypoint total
                //
                if (position > 0 && position < this.waypoints.Count - 1)
                {
                    new AlertDialog.Builder(this)

                        // Add title, message, icon
                        .SetTitle(GetString(Resource.String.TextOtOtDelete))
                        .SetMessage(GetString(Resource.String.TextOtOtDeleteWaypoint))
                        .SetIcon(Resource.Drawable.ic_clipboard_holo_right)

                        // If "OK"...
                        .SetPositiveButton(GetString(Resource.String.TextOk), (dialogSender, args) =>
                        {
                            // Deletion is done by the map page. The position passed is the
                            // waypoints index, with the header already removed.
                            Globals.webview.LoadUrl(String.Format(GetString(Resource.String.CommandDeleteWaypoint), position));
                            // The page needs time to apply the delete before the waypoints are
                            // read back. Without the pause, the refresh can return the old list.
                            SystemClock.Sleep(500);  // required (weird); even 100 works on Samsung Galaxy S4
                            Globals.RefreshLatestWaypoints();
                            UpdateWaypointData();
                        })

                        // If "CANCEL"
                        .SetNegativeButton(GetString(Resource.String.TextCancel), (dialogSender, args) => { })
                        .Show();
                }
            }
        }


        // Use a background thread to download waypoint altitude information from
        // the server and update the displayed waypoint table
        //
        protected void UpdateWaypointAltitudes()
        {
            webclientMetadata = new System.Net.WebClient();
            webclientMetadata.UploadDataCompleted += delegate(object sender, System.Net.UploadDataCompletedEventArgs e)
            {
                // Don't crash if metadata not available
                //
                if (e.Error != null)
                {
                    // On error the rows keep "?" for every leg except departure.
                    RunOnUiThread(() => {});    // do nothing: leave button images and metadata display unchanged
                    return;
                }

                // The list and adapter may only be changed on the UI thread.
                RunOnUiThread(() =>
                {
                    var result = e.Result;
                    var response = System.Text.Encoding.UTF8.GetString(result, 0, result.Length);

                    var jsonResponse = JsonValue.Parse(response);
                    var jsonHeight = jsonResponse["waypointsHeightFeet"];               // result of the height lookup
                    var jsonWaypoints = JsonValue.Parse(Globals.LatestWaypoints);       // waypoints to look up
                    
                    // Make sure arrays match in length
                    //      
                    if (this.waypoints.Count > 0)                       // empty for a route of fewer than two points
                    {
                        this.waypoints[0].MaxLegAltFeet = "0";          // departure airport no clearance height
                    }
                    // Heights are applied only when the reply has one entry per waypoint.
                    // Otherwise every row keeps its current value.
                    if (jsonHeight.Count == jsonWaypoints.Count)
                    {
                        // Height entry i fills row i+1, the leg ending there. The last height
                        // entry is never used.
                        for (int i = 0; i < jsonHeight.Count - 1; i++)
                        {
                            try
                            {
                                this.waypoints[i+1].MaxLegAltFeet = ((int)jsonHeight[i][3]).ToString();
                            }
                            catch
                            {
                                // A missing or non-numeric height shows "?" for that leg only.
                                this.waypoints[i+1].MaxLegAltFeet = "?";
                            }
                        }
                        
                        ((ArrayAdapter<Waypoint>)this.ListAdapter).NotifyDataSetChanged();  // update the display
                    }				
    			});
    		};

            // Send the waypoints to the server for the height lookup
            //
            var encoding = new System.Text.UTF8Encoding();
            // The raw waypoint JSON is the request body for the height service.
            byte[] waypointBytes = encoding.GetBytes(Globals.LatestWaypoints);
            string heightsUrl = Globals.ValleTixJson.FetchValue(this, GetString(Resource.String.ValleTixKeyWaypointHeightsUrl));
            webclientMetadata.UploadDataAsync(new Uri(heightsUrl), waypointBytes);
        }
    }
}
