/*
 * Saves the page's route as a flight plan file through the save dialog, then checks the file, its
 * folder, the toasts and the type list. The dialog's types come from a file in the private folder.
 * A chosen type is remembered for the next dialog. The folder has a default name unless the
 * virtual airline preference supplies one.
 */
using System.IO;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Widget;
using QuickPlan.Source;
using Xunit;

namespace QuickPlan.Tests
{
    public class SaveFlightplanTests : AppTest
    {
        const string Route = "[[51.4775,-0.4614,\"EGLL\",400,\"0\",\"0\",\"0\",\"\"],[51.1622,1.3597,\"DVR\",200,\"80.3\",\"101\",\"104\",\"\"],[40.6398,-73.7789,\"KJFK\",400,\"3000\",\"270\",\"283\",\"\"]]";

        /// <summary>
        /// A null name means the default flight plan folder under external storage.
        /// </summary>
        string Dir(string name = null) => Path.Combine(Device.ExternalStorageFolder, name ?? S(Resource.String.defaultflightplanfoldername));

        Spinner OpenSaveDialog()
        {
            Click(Resource.Id.flightplan_save);
            return Device.Run(() => (Spinner)Device.Dialogs.Single().FindViewById(Resource.Id.flightPlanTypeSpinner));
        }

        [Fact]
        public void SavingWritesTheRouteInTheChosenTypeAndTheListShowsIt()
        {
            // The virtual airline name becomes the folder name.
            SetPreferences(e => e.PutString(S(Resource.String.prefcustomer_virtualairline), "VA"));
            LaunchMain();
            var spinner = OpenSaveDialog();
            Device.Run(() =>
            {
                var name = (EditText)TopDialog.FindViewById(Resource.Id.flightPlanName);
                Assert.Equal(S(Resource.String.default_flightplan_name), name.Text);
                Assert.Equal(new[] { "X-Plane FMS", "QuickPlan Raw", "Waypoint List" }, Enumerable.Range(0, spinner.Adapter.Count).Select(i => ((TextView)spinner.Adapter.GetView(i, null, spinner)).Text));
                Assert.Equal(0, spinner.SelectedItemPosition);
                name.Text = "Trip";
                spinner.SetSelection(2);
            });
            // The route is set after the dialog opens, and the save still uses it.
            PageSays(Route);

            TopDialog.Press(DialogButtonType.Positive);
            Assert.True(Device.RunUntilIdle());

            // Waypoint List, position 2, writes a .txt file named after the typed name.
            var file = Path.Combine(Dir("VA"), "Trip.txt");
            Assert.Equal(FlightplansTests.List, File.ReadAllText(file));
            Assert.Equal(new[] { S(Resource.String.DownloadFlightplanCreateFolder) + Dir("VA"), S(Resource.String.DownloadFlightplanFinished) }, Device.Toasts);
            Click(Resource.Id.settings);
            Click(Resource.Id.flightplans);
            // The flight plans list, keyed by path, shows that file with its type and name.
            Assert.Equal("Waypoint List|Trip|32", FlightplansTests.Rows(Device)[file].Single());
        }

        [Fact]
        public void TheNextSaveStartsAtTheTypeUsedLastAndCancelWritesNothing()
        {
            LaunchMain();
            PageSays(Route);
            var spinner = OpenSaveDialog();
            Device.Run(() => spinner.SetSelection(1));
            TopDialog.Press(DialogButtonType.Positive);
            Assert.True(Device.RunUntilIdle());
            // Raw, position 1, is remembered; the file is removed so the cancel below can be shown
            // to write nothing.
            File.Delete(Assert.Single(Directory.GetFiles(Dir())));

            spinner = OpenSaveDialog();
            Assert.Equal(1, Device.Run(() => spinner.SelectedItemPosition));
            TopDialog.Press(DialogButtonType.Negative);
            Assert.True(Device.RunUntilIdle());

            Assert.Empty(Directory.GetFiles(Dir()));
            Assert.Empty(Device.Dialogs);
        }

        [Fact]
        public void WhenTheServerFailsTheSaveToastsTheFailureAndWritesNothingAndTheDialogKeepsTheLastTypes()
        {
            LaunchMain();
            OpenSaveDialog();
            PageSays(Route);
            // Stopping the services makes the save's server call fail.
            Services.Stop();

            TopDialog.Press(DialogButtonType.Positive);
            Assert.True(Device.RunUntilIdle());

            // The failure toast names the path the file would have had: the default folder, the
            // default name, and .fms for the first type.
            Assert.Equal(new[] { S(Resource.String.DownloadFlightplanFail) + Path.Combine(Dir(), S(Resource.String.default_flightplan_name)) + ".fms", S(Resource.String.DownloadFlightplanCheckFormat) }, Device.Toasts);
            Assert.False(Directory.Exists(Dir()));

            Assert.Equal(3, OpenSaveDialog().Adapter.Count);
            TopDialog.Press(DialogButtonType.Negative);
            // Without the saved types file, the save button opens no dialog and toasts the
            // failure, which is the third toast so far.
            File.Delete(Path.Combine(Device.PrivateFolder, S(Resource.String.flightplantypes_file)));
            Click(Resource.Id.flightplan_save);
            Assert.Empty(Device.Dialogs);
            Assert.Equal(S(Resource.String.DownloadFlightplanFail), Device.Toasts[2]);
        }
    }
}
