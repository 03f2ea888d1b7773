/*
 * Binds waypoints to list rows. GetView inflates a row layout for the position, fills in name,
 * description, coordinates, distance, headings and leg altitude, and picks an icon from the
 * waypoint's Kind code. The extra text line is filled only when ExtraInfo has text.
 */
using Android.App;
using Android.OS;
using Android.Runtime;
using Android.Widget;
using Android.Views;
using System.Collections.Generic;
using Android.Content;
using System.Json;
using System.Timers;

namespace QuickPlan.Source
{
    public class WaypointsAdapter : ArrayAdapter<Waypoint>
    {
        Activity context;
		
        /// <summary>
        /// The Activity is kept for its LayoutInflater. The base gets Android's Text1 id, but
        /// GetView builds its own rows, so the base's default row view is not used.
        /// </summary>
        public WaypointsAdapter(Activity context, List<Waypoint> objects)
            : base(context, Android.Resource.Id.Text1, objects)
        {
            this.context = context;
        }

        /// <summary>
        /// Kind codes are multiples of 100. Codes 500 and 600, and any unlisted code such as 0, all
        /// map to the invalid-waypoint icon.
        /// </summary>
        private int GetIconImage(int waypointKind) {

            switch (waypointKind)
            {
                case 100:
                    return Resource.Drawable.sid;

                case 200:
                    return Resource.Drawable.airway;

                case 300:
                    return Resource.Drawable.user_waypoint;

                case 400:
                    return Resource.Drawable.ic_clipboard_holo_light;

                case 500:
                    return Resource.Drawable.invalid_waypoint;

                case 600:
                    return Resource.Drawable.invalid_waypoint;

                case 700:
                    return Resource.Drawable.star;

                case 800:
                    return Resource.Drawable.arrival_procedure;

                default:
                    return Resource.Drawable.invalid_waypoint;
            }
        }


        public override View GetView(int position, View convertView, ViewGroup parent)
        {
			// convertView is not reused, so each call builds a row from scratch from the layout.
			View data = context.LayoutInflater.Inflate(Resource.Layout.Waypoints, null);
	        Waypoint waypoint = GetItem(position);
            data.FindViewById<ImageView>(Resource.Id.imageview).SetImageResource(GetIconImage(waypoint.Kind));
			data.FindViewById<TextView>(Resource.Id.textview_name).Text = waypoint.Name;
			data.FindViewById<TextView>(Resource.Id.textview_description).Text = waypoint.Description;
			data.FindViewById<TextView>(Resource.Id.textview_lat).Text = string.Format("{0:0.0000}", waypoint.Lat);
			data.FindViewById<TextView>(Resource.Id.textview_dist).Text = string.Format("{0:0.0} NM", waypoint.Distance);
			data.FindViewById<TextView>(Resource.Id.textview_lon).Text = string.Format("{0:0.0000}", waypoint.Lon);
			// Headings use the default double format, so a true heading of 90.5 with magnetic 87
			// shows as "90.5°T (87°M)".
			data.FindViewById<TextView>(Resource.Id.textview_hdg).Text = string.Format("{0}°T ({1}°M)", waypoint.HeadingTrue, waypoint.HeadingMag);
			data.FindViewById<TextView>(Resource.Id.textview_alt).Text = string.Format("{0} FT", waypoint.MaxLegAltFeet);

            // Can be leg or cumulative distance (usu) or SID entry
            //
            if (!string.IsNullOrEmpty(waypoint.ExtraInfo))
            {
                // Visibility is set only here. When ExtraInfo is null or empty, as for the
                // departure row, the extra line keeps whatever visibility the layout gives it.
                data.FindViewById<TextView>(Resource.Id.textview_extra).Visibility = ViewStates.Visible;
                data.FindViewById<TextView>(Resource.Id.textview_extra).Text = waypoint.ExtraInfo;
            }

            return data;
        }
    }
}
