/*
 * Launches the app through its start screen with chosen preferences, then checks three things: the
 * map address Main builds from those preferences, the commands loaded after it, and the global
 * flags left by the entitlement check. The second test shows which values drop out of that
 * address.
 */
using System.Linq;
using Android.App;
using QuickPlan.Source;
using Xunit;

namespace QuickPlan.Tests
{
    public class LaunchTests : AppTest
    {
        [Fact]
        public void SplashOpensMainWhichLoadsTheMapFromSavedPreferencesAndChecksTheEntitlement()
        {
            // The username has spaces around it, and the expected address below carries it trimmed
            // as joe.
            SetPreferences(e => e
                .PutString(S(Resource.String.favouriteSimbriefUsernameUrlEncoded), " joe ")
                .PutString(S(Resource.String.favourite_simbrief_userid), "12345")
                .PutBoolean(S(Resource.String.pref_key_save_map_state), true)
                .PutString(S(Resource.String.pref_key_runcount), "3")
                .PutString(S(Resource.String.pref_key_latitude), "51.5")
                .PutString(S(Resource.String.pref_key_rew_profile_height_in_pixels_new), "120")
                .PutString(S(Resource.String.pref_key_longitude), "-0.1")
                .PutBoolean(S(Resource.String.NavaidsVOR), true));

            var main = LaunchMain();

            Assert.Single(Device.Activities);
            // The query order is username, userid, runcount, lat, height, lon; runcount, lat and
            // lon come through here because save map state is on.
            Assert.Equal(Services.Prefix + "map/cloudmade_leaflet.html?username=joe&userid=12345&runcount=3&lat=51.5&height=120&lon=-0.1", Map.LoadedUrls[0]);
            Assert.Empty(Device.Dialogs);
            // With only VOR checked, route cities are hidden first and then VOR is shown.
            Assert.Equal(new[] { S(Resource.String.JSHideRouteCities), S(Resource.String.JSShowRouteVOR) }, Map.LoadedUrls.Skip(1));
            // No features are granted here, so navaids stay unregistered, CUWAC is on and USSEC is
            // off.
            Assert.False(Globals.NavaidsRegistered);
            Assert.True(Globals.Charts_showcuwac);
            Assert.False(Globals.Charts_showussec);

            PageSays("from the page");
            Assert.Equal("from the page", Device.Run(() => Globals.HiddenJavascriptTextView.Text));
        }

        [Fact]
        public void AShortSimbriefIdIsLeftOutAndMapStateOnlyWhenSaved()
        {
            SetPreferences(e => e
                .PutString(S(Resource.String.favourite_simbrief_userid), "123")
                .PutString(S(Resource.String.pref_key_runcount), "3"));

            LaunchMain();

            // The three-digit id 123 becomes an empty userid, unlike the five-digit one above, and
            // runcount stays empty because save map state is unset.
            Assert.Equal(Services.Prefix + "map/cloudmade_leaflet.html?username=&userid=&runcount=&lat=&height=&lon=", Map.LoadedUrls[0]);
        }
    }
}
