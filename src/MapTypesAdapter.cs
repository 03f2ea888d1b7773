/*
 * Draws one map-type row per tuple by inflating MapTypeSelectRow and filling its title, detail,
 * image, file name and type views from the tuple's five items in order.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Views;
using Android.Widget;

namespace QuickPlan.Source
{
	public class MapTypesAdapter : ArrayAdapter<Tuple<string, string, int, string, int>>
	{
		Activity context;

		/// <summary>
		/// GetView below builds every row itself, so the rows shown never use the resource id
		/// passed to the base constructor.
		/// </summary>
		public MapTypesAdapter(Activity context, IList<Tuple<string, string, int, string, int>> objects) 
		: base (context, Android.Resource.Id.Text1, objects)
		{
			this.context = context;
		}
		
		public override View GetView(int position, View convertView, ViewGroup parent)
		{
			View view = context.LayoutInflater.Inflate(Resource.Layout.MapTypeSelectRow, null);
			var item = GetItem(position);

			view.FindViewById<TextView>(Resource.Id.mapTypeSelectTitle).Text = item.Item1; 
			view.FindViewById<TextView>(Resource.Id.mapTypeSelectDetail).Text = item.Item2; 
			view.FindViewById<ImageView>(Resource.Id.mapTypeSelectImage).SetImageResource(item.Item3); 
			view.FindViewById<TextView>(Resource.Id.mapTypeSelectFilename).Text = item.Item4; 
			// The integer type id has to be turned into text before a TextView can show it.
			view.FindViewById<TextView>(Resource.Id.mapTypeSelectType).Text = Convert.ToString(item.Item5); 

			return view;
		}
	}
}
