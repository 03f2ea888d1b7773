// The start: plays the Android host's part. It starts the stand-in device, launches the activity marked
// MainLauncher (SplashActivity) as Android would, runs the main loop until idle and prints what the screen shows.
// Start the services stand-in first (see README.md).
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Android.App;
using Android.Views;
using Android.Widget;

static class Program
{
    static void Main()
    {
        var folder = Path.Combine(Path.GetTempPath(), "quickplan-launch");
        using (var device = new Device(Path.Combine(folder, "data"), Path.Combine(folder, "sdcard")))
        {
            var app = typeof(QuickPlan.Resource).Assembly;
            var launcher = app.GetTypes().First(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);
            device.Launch(launcher);
            device.RunUntilIdle();

            var activity = device.CurrentActivity;
            Console.WriteLine("Activity: " + activity.GetType().Name);
            var buttons = device.Run(() => typeof(QuickPlan.Resource.Id).GetFields()
                .Where(f => activity.FindViewById<View>((int)f.GetValue(null)) is ImageButton button && button.Visibility == ViewStates.Visible)
                .Select(f => f.Name).ToList());
            Console.WriteLine("Visible buttons: " + string.Join(", ", buttons));
            foreach (var dialog in device.Dialogs)
            {
                Console.WriteLine("Dialog: " + dialog.TitleText + " - " + dialog.MessageText);
            }
            foreach (var toast in device.Toasts)
            {
                Console.WriteLine("Toast: " + toast);
            }
            foreach (var url in device.WebViews.SelectMany(w => w.LoadedUrls))
            {
                Console.WriteLine("WebView: " + url);
            }
            device.StopApp();
        }
    }
}
