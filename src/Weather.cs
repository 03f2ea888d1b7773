using Android.App;
using Android.OS;
using Android.Content;
using Android.Preferences;
using Android.Views;
using Android.Widget;
using System;
using System.Collections.Generic;

namespace QuickPlan.Source
{
	/// <summary>
	/// Preference screen of weather layers. Index 0 of GetWeatherItems is the "Weather OFF" item
	/// and the rest are layers. At most one of storm, visibility, radar and temperature may be
	/// checked at a time.
	/// </summary>
	[Activity (Label = "Weather Services", Theme = "@style/QuickPlanDialog")]			
	public class Weather : PreferenceActivity
	{
        /// <summary>
        /// Index order must match the Add order in GetWeatherItems: the hide-all item first, then
        /// the layers.
        /// </summary>
        int hideWeatherItem = 0;
        int firstWeatherItem = 1;
		
		protected override void OnCreate (Bundle bundle)
		{
			base.OnCreate (bundle);
			AddPreferencesFromResource (Resource.Layout.vatsimweather);
		}

        protected override void OnPostCreate(Bundle savedInstanceState)
        {
            base.OnPostCreate(savedInstanceState);
            // Brings "Weather OFF" in line with the stored layer states when the screen opens.
            // Passing null skips the mutual-exclusion step.
            EnableShowAll(this.PreferenceScreen, null);
        }

        public override bool OnPreferenceTreeClick(PreferenceScreen preferenceScreen, Preference preference)
        {
            // Handle the "Weather OFF" menu item
            //
            if (preference.Key == GetString(Resource.String.MenuItemWeatherOff))
            {
                // This branch hands the click straight to the base class, before any EnableShowAll
                // call.
                return base.OnPreferenceTreeClick(preferenceScreen, preference);
            }

            // Handle the "Disable All Weather" menu item (select "Weather OFF"
            // and deselect all other menu items)
            //
            if (preference.Key == GetString(Resource.String.MenuItemName_HideAll))
            {
                // Clearing every layer first means that "Weather OFF" ends up as the only checked
                // item.
                EnableAllWeather(preferenceScreen, false);  // deselect all weather menu items and select "Weather OFF"
                return base.OnPreferenceTreeClick(preferenceScreen, preference);
            }

            // Any other item: enforce exclusivity and then recompute the "Weather OFF" state.
            EnableShowAll(preferenceScreen, preference);

            return base.OnPreferenceTreeClick(preferenceScreen, preference);
        }


        // Get the objects for each of the weather menu items
        //
        List<CheckBoxPreference> GetWeatherItems(PreferenceScreen preferenceScreen)
        {
            string weatherKeyName;

            List<CheckBoxPreference> weatherObjects = new List<CheckBoxPreference>();

            weatherKeyName = GetString(Resource.String.MenuItemName_HideAll);
            // Each lookup assumes the key exists in the layout and is a CheckBoxPreference.
            // Otherwise a null entry is stored and fails later on .Checked.
            weatherObjects.Add((CheckBoxPreference)preferenceScreen.FindPreference(weatherKeyName));

            weatherKeyName = GetString(Resource.String.MenuItemName_WindAltMetar);
            weatherObjects.Add((CheckBoxPreference)preferenceScreen.FindPreference(weatherKeyName));

            weatherKeyName = GetString(Resource.String.MenuItemName_VatsimBooking);
            weatherObjects.Add((CheckBoxPreference)preferenceScreen.FindPreference(weatherKeyName));

            weatherKeyName = GetString(Resource.String.MenuItemName_StormAlert);
            weatherObjects.Add((CheckBoxPreference)preferenceScreen.FindPreference(weatherKeyName));

            weatherKeyName = GetString(Resource.String.MenuItemName_WeatherVis);
            weatherObjects.Add((CheckBoxPreference)preferenceScreen.FindPreference(weatherKeyName));

            weatherKeyName = GetString(Resource.String.MenuItemName_WeatherRadar);
            weatherObjects.Add((CheckBoxPreference)preferenceScreen.FindPreference(weatherKeyName));

            weatherKeyName = GetString(Resource.String.MenuItemName_Temperature);
            weatherObjects.Add((CheckBoxPreference)preferenceScreen.FindPreference(weatherKeyName));

            return weatherObjects;
        }


        // Check if we have to disable all weather options (because there are no enabled)
        // options remaining) or whether we have to enable "Weather OFF" (because a weather
        // option as been enabled)
        //
        private void EnableShowAll(PreferenceScreen preferenceScreen, Preference preference)
        {
            // Clicking one exclusive layer unchecks the other three. Its own state is read first
            // and restored afterwards, so unchecking it still works.
            List<CheckBoxPreference> weatherObjects = this.GetWeatherItems(preferenceScreen);

            // Unclick mutually exclusive menu selections
            //
            if (preference != null)
            {
                var mutuallyExclusiveList = new List<string>()
                {
                    GetString(Resource.String.MenuItemName_StormAlert),
                    GetString(Resource.String.MenuItemName_WeatherVis),
                    GetString(Resource.String.MenuItemName_WeatherRadar),
                    GetString(Resource.String.MenuItemName_Temperature)
                };

                // Captured before the loop below clears it. Without this, the clicked item could
                // never stay checked.
                bool prefIsChecked = ((CheckBoxPreference)preferenceScreen.FindPreference(preference.Key)).Checked;

                if (mutuallyExclusiveList.Contains(preference.Key))
                {
                    foreach (var item in mutuallyExclusiveList)
                    {
                        ((CheckBoxPreference)preferenceScreen.FindPreference(item)).Checked = false;
                    }
                    if (prefIsChecked)
                    {
                        ((CheckBoxPreference)preferenceScreen.FindPreference(preference.Key)).Checked = true;
                    }
                }
            }

            // Hide all weather ("Weather OFF") option
            //
            bool disableAll = true;
            // Starts at firstWeatherItem so the hide-all item does not count as an active layer.
            // Example: only radar is checked, so disableAll becomes false and "Weather OFF" is
            // unchecked.
            for (int i = this.firstWeatherItem; i < weatherObjects.Count; i++)
            {
                if (weatherObjects[i].Checked == true)
                {
                    disableAll = false;
                }
            }
            if (disableAll) {

                // No layer is on, so "Weather OFF" is checked. This keeps exactly one of the two
                // states shown.
                weatherObjects[this.hideWeatherItem].Checked = true;
            }
            else
            {
                weatherObjects[this.hideWeatherItem].Checked = false;
            }
        }


        // When turning on some weather button(s), turn off "Weather OFF" -- when turning off all weather
        // buttons, turn on/select the "Weather OFF" button
        //
        void EnableAllWeather(PreferenceScreen preferenceScreen, bool enableWeather)
        {
            var weatherObjects = this.GetWeatherItems(preferenceScreen);

            for (int i = 0; i < weatherObjects.Count; i++)
            {
                weatherObjects[i].Checked = enableWeather;
            }
            // The hide-all item is set opposite to the layers. With enableWeather false, every
            // layer is off and "Weather OFF" is on.
            weatherObjects[this.hideWeatherItem].Checked = !enableWeather;  // off if weather on, on if weather off
        }

    }
}
