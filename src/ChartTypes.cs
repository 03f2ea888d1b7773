/*
 * Shows a dialog list of chart sources and opens the tapped one in the shared map WebView.
 * OnCreate always puts the SkyVector entry first. Each other region's entry is added only when its
 * Globals.Charts_show… flag is true. GetNavaidChartsEntitlementTask1 sets those flags, and they
 * stay false until that task gets a non-empty answer. Each entry is a tuple of display name,
 * description, drawable id and URL, all read from resources. ChartTypesAdapter draws one row per
 * tuple, and a tap loads that tuple's URL into Globals.webview and closes the dialog.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Net;
using Android.OS;
using Android.Preferences;
using Android.Runtime;
using Android.Views;
using Android.Webkit;
using Android.Widget;

namespace QuickPlan.Source
{
    [Activity(Label = "Cloud Based Charts", Theme = "@style/QuickPlanDialog")]
    public class ChartTypes : ListActivity
    {
        #region STATE VARIABLES

        /// <summary>
        /// Tuple fields are Item1 name, Item2 description, Item3 drawable resource id and Item4
        /// chart URL. The list order is the row order on screen.
        /// </summary>
        private List<Tuple<string, string, int, string>> items;

        #endregion
         
        #region PUBLIC PROPERTIES
     
        public WebView webview { get; set; }

        #endregion

        #region PUBLIC METHODS

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            // The list is rebuilt on each OnCreate, so flags changed since the last visit take
            // effect when the dialog is opened again.
            this.items = new List<Tuple<string, string, int, string>>();

            // This entry is added with no flag check, so the list is never empty and row 0 is
            // always SkyVector.
            items.Add(new Tuple<string, string, int, string>(this.GetText(Resource.String.chart_name_SkyVector), this.GetText(Resource.String.chart_desc_SkyVector), Resource.Drawable.whitebullet, this.GetText(Resource.String.chart_url_SkyVector)));

            // The flags are read once, here. A flag changed while the dialog is open does not
            // alter the list already shown.
            if (Globals.Charts_showuswac)
            {
                items.Add(new Tuple<string, string, int, string>(this.GetText(Resource.String.chart_name_USWAC), this.GetText(Resource.String.chart_desc_USWAC), Resource.Drawable.bluebullet, this.GetText(Resource.String.chart_url_USWAC)));
            }

            if (Globals.Charts_showustac)
            {
                items.Add(new Tuple<string, string, int, string>(this.GetText(Resource.String.chart_name_USTAC), this.GetText(Resource.String.chart_desc_USTAC), Resource.Drawable.gaugeicon, this.GetText(Resource.String.chart_url_USTAC)));
            }

            if (Globals.Charts_showussec)
            {
                items.Add(new Tuple<string, string, int, string>(this.GetText(Resource.String.chart_name_USSEC), this.GetText(Resource.String.chart_desc_USSEC), Resource.Drawable.greenbullet, this.GetText(Resource.String.chart_url_USSEC)));
            }

            if (Globals.Charts_showuserl)
            {
                items.Add(new Tuple<string, string, int, string>(this.GetText(Resource.String.chart_name_USERL), this.GetText(Resource.String.chart_desc_USERL), Resource.Drawable.bluearrow, this.GetText(Resource.String.chart_url_USERL)));
            }

            if (Globals.Charts_showuserh)
            {
                items.Add(new Tuple<string, string, int, string>(this.GetText(Resource.String.chart_name_USERH), this.GetText(Resource.String.chart_desc_USERH), Resource.Drawable.bluediamond, this.GetText(Resource.String.chart_url_USERH)));
            }

            if (Globals.Charts_showusheli)
            {
                items.Add(new Tuple<string, string, int, string>(this.GetText(Resource.String.chart_name_USHeli), this.GetText(Resource.String.chart_desc_USHeli), Resource.Drawable.helipad, this.GetText(Resource.String.chart_url_USHeli)));
            }

            if (Globals.Charts_showakwac)
            {
                items.Add(new Tuple<string, string, int, string>(this.GetText(Resource.String.chart_name_AKWAC), this.GetText(Resource.String.chart_desc_AKWAC), Resource.Drawable.orangebullet, this.GetText(Resource.String.chart_url_AKWAC)));
            }

            if (Globals.Charts_showaksec)
            {
                items.Add(new Tuple<string, string, int, string>(this.GetText(Resource.String.chart_name_AKSEC), this.GetText(Resource.String.chart_desc_AKSEC), Resource.Drawable.greenbullet, this.GetText(Resource.String.chart_url_AKSEC)));
            }
 
            if (Globals.Charts_shownzaero)
            {
                items.Add(new Tuple<string, string, int, string>(this.GetText(Resource.String.chart_name_NZAero), this.GetText(Resource.String.chart_desc_NZAero), Resource.Drawable.aviationstar, this.GetText(Resource.String.chart_url_NZAero)));
            }

            if (Globals.Charts_showauonc)
            {
                items.Add(new Tuple<string, string, int, string>(this.GetText(Resource.String.chart_name_AUONC), this.GetText(Resource.String.chart_desc_AUONC), Resource.Drawable.lightbulb, this.GetText(Resource.String.chart_url_AUONC)));
            }

            if (Globals.Charts_showsaonc)
            {
                items.Add(new Tuple<string, string, int, string>(this.GetText(Resource.String.chart_name_SAONC), this.GetText(Resource.String.chart_desc_SAONC), Resource.Drawable.lightbulb, this.GetText(Resource.String.chart_url_SAONC)));
            }

            if (Globals.Charts_showeuonc)
            {
                items.Add(new Tuple<string, string, int, string>(this.GetText(Resource.String.chart_name_EUONC), this.GetText(Resource.String.chart_desc_EUONC), Resource.Drawable.lightbulb, this.GetText(Resource.String.chart_url_EUONC)));
            }

            if (Globals.Charts_showcaonc)
            {
                items.Add(new Tuple<string, string, int, string>(this.GetText(Resource.String.chart_name_CAONC), this.GetText(Resource.String.chart_desc_CAONC), Resource.Drawable.lightbulb, this.GetText(Resource.String.chart_url_CAONC)));
            }

            // The entitlement task sets this flag to true on any non-empty response, whatever
            // features the response names.
            if (Globals.Charts_showcuwac)
            {
                items.Add(new Tuple<string, string, int, string>(this.GetText(Resource.String.chart_name_CUWAC), this.GetText(Resource.String.chart_desc_CUWAC), Resource.Drawable.yellowbullet, this.GetText(Resource.String.chart_url_CUWAC)));
            }
     
            // The adapter gets the same list object, so an adapter position is also the index into
            // items.
            this.ListAdapter = new ChartTypesAdapter(this, items);
        }

        protected override void OnListItemClick(ListView l, View v, int position, long id)
        {
            // The position comes from the adapter built over items, so it is always in range for
            // this list.
            var selectedChart = items[position];
            // The URL loads into the static Globals.webview, not into this activity's webview
            // property.
            Globals.webview.LoadUrl(selectedChart.Item4);
            
            // Finish closes the dialog right after the load starts; the page keeps loading in the
            // shared WebView.
            this.Finish();
        }

        #endregion
    }

    public class ChartTypesAdapter : ArrayAdapter<Tuple<string, string, int, string>> 
    {
		#region STATE VARIABLES

        Activity context;

		#endregion
		
		#region CONSTRUCTOR

		/// <summary>
		/// The ArrayAdapter constructor requires Text1, but GetView below fills its own layout and
		/// does not use it.
		/// </summary>
		public ChartTypesAdapter(Activity context, IList<Tuple<string, string, int, string>> objects) : base(context, Android.Resource.Id.Text1, objects) 
		{
			this.context = context;
		}

		#endregion
		
		#region PUBLIC METHODS

		public override View GetView (int position, View convertView, ViewGroup parent)
		{
			// A new row is inflated on every call instead of reusing convertView.
			var view = context.LayoutInflater.Inflate(Resource.Layout.charttype, null);

			var item = this.GetItem(position);

			view.FindViewById<TextView>(Resource.Id.chartTypeName).Text = item.Item1;
			view.FindViewById<TextView>(Resource.Id.chartTypeDescription).Text = item.Item2;
			// Item3 is a drawable resource id and is set directly, whereas FlightplansAdapter
			// decodes its icon from a file.
			view.FindViewById<ImageView>(Resource.Id.chartTypeIconImage).SetImageResource(item.Item3);			
            view.FindViewById<TextView>(Resource.Id.chartTypeUrl).Text = item.Item4;
			return view;
		}
		
		#endregion
	}
}
