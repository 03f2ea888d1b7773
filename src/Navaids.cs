/*
 * Settings screen for the navaid layers, loaded from navaidspreferences. Two master checkboxes,
 * Show all and Hide all, are kept consistent with six layer checkboxes. Tapping Show all or Hide
 * all sets every layer. Tapping any other item recalculates the two masters from the layers. The
 * layer keys are the ones HideShowNavaids reads.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.OS;
using Android.Preferences;
using Android.Webkit;

namespace QuickPlan.Source
{
	[Activity(Label = "Mapping and Navigation Data", Theme = "@style/QuickPlanDialog")]
	public class Navaids : PreferenceActivity
	{
		protected override void OnCreate(Bundle bundle)
		{
			base.OnCreate(bundle);

			// Set GUI
			AddPreferencesFromResource(Resource.Xml.navaidspreferences);
		}

		protected override void OnPostCreate(Bundle savedInstanceState)
		{
			base.OnPostCreate(savedInstanceState);
			// Brings the master checkboxes into line with the saved layer states when the screen
			// opens.
			EnableShowAll(PreferenceScreen);
		}

		public override bool OnPreferenceTreeClick(PreferenceScreen preferenceScreen, Preference preference)
		{
			if (preference.Key == GetString(Resource.String.NavaidsShowAll))
			{
				EnableAllNavaids(preferenceScreen, true);
			}
			else if (preference.Key == GetString(Resource.String.NavaidsHideAll))
			{
				EnableAllNavaids(preferenceScreen, false);
			}
			else
			{
				EnableShowAll(preferenceScreen);
			}
			// The checkbox states change first; the base handler then processes the tap.
			return base.OnPreferenceTreeClick(preferenceScreen, preference);
		}

		/// <summary>
		/// Returns a fixed order that the methods below rely on: index 0 is Show all, index 1 is
		/// Hide all, and indices 2 to 7 are the six layers.
		/// </summary>
		private List<CheckBoxPreference> GetNavaidItems(PreferenceScreen preferenceScreen)
		{
			string preferenceKey;
			List<CheckBoxPreference> navaidList = new List<CheckBoxPreference>();

			preferenceKey = GetString(Resource.String.NavaidsShowAll);
			navaidList.Add((CheckBoxPreference)preferenceScreen.FindPreference(preferenceKey));

			preferenceKey = GetString(Resource.String.NavaidsHideAll);
			navaidList.Add((CheckBoxPreference)preferenceScreen.FindPreference(preferenceKey));

			preferenceKey = GetString(Resource.String.NavaidsCities);
			navaidList.Add((CheckBoxPreference)preferenceScreen.FindPreference(preferenceKey));

			preferenceKey = GetString(Resource.String.NavaidsFIR);
			navaidList.Add((CheckBoxPreference)preferenceScreen.FindPreference(preferenceKey));

			preferenceKey = GetString(Resource.String.NavaidsNDB);
			navaidList.Add((CheckBoxPreference)preferenceScreen.FindPreference(preferenceKey));

			preferenceKey = GetString(Resource.String.NavaidsRoutes);
			navaidList.Add((CheckBoxPreference)preferenceScreen.FindPreference(preferenceKey));

			preferenceKey = GetString(Resource.String.NavaidsVOR);
			navaidList.Add((CheckBoxPreference)preferenceScreen.FindPreference(preferenceKey));

			preferenceKey = GetString(Resource.String.NavaidsWPT);
			navaidList.Add((CheckBoxPreference)preferenceScreen.FindPreference(preferenceKey));

			return navaidList;
		}

		/// <summary>
		/// Scans indices 2 onward. If all six layers are checked, only Show all is set. If none are
		/// checked, only Hide all is set. With a mix, for example three of six, both masters are
		/// cleared.
		/// </summary>
		private void EnableShowAll(PreferenceScreen preferenceScreen)
		{
			bool all;
			List<CheckBoxPreference> navaidList = GetNavaidItems(preferenceScreen);

			all = true;
			for (int i = 2; i < navaidList.Count; i++)
			{
				if (navaidList[i].Checked == false)
				{
					all = false;
				}
			}
			if (all == true)
			{
				navaidList[0].Checked = true;
				navaidList[1].Checked = false;
				return;
			}

			all = true;
			for (int i = 2; i < navaidList.Count; i++)
			{
				if (navaidList[i].Checked == true)
				{
					all = false;
				}
			}
			if (all == true)
			{
				navaidList[1].Checked = true;
				navaidList[0].Checked = false;
				return;
			}

			navaidList[0].Checked = false;
			navaidList[1].Checked = false;
		}

		/// <summary>
		/// The loop also sets index 0, so Show all follows the flag. Hide all is then flipped to
		/// the opposite. For example, false leaves every layer off and only Hide all on.
		/// </summary>
		private void EnableAllNavaids(PreferenceScreen preferenceScreen, bool enableNavaids)
		{
			List<CheckBoxPreference> navaidList = GetNavaidItems(preferenceScreen);

			for (int i = 0; i < navaidList.Count; i++)
			{
				navaidList[i].Checked = enableNavaids;
			}
			navaidList[1].Checked = !enableNavaids;

			return;
		}
	}
}
