// Stand-in for Mono.Android (Xamarin.Android): Android.OS. Covers Bundle, SystemClock.Sleep (sleeps),
// Environment.ExternalStorageDirectory (the device's external storage folder) and AsyncTask with Android's
// default serial executor: OnPreExecute on the caller, DoInBackground on a worker, one task after another,
// OnPostExecute posted back to the main thread.
using System;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Threading.Tasks;
using Android.App;

namespace Android.OS
{
    public sealed class Bundle : Java.Lang.Object
    {
    }

    public static class SystemClock
    {
        public static void Sleep(long ms) => Thread.Sleep((int)ms);
    }

    public static class Environment
    {
        public static Java.IO.File ExternalStorageDirectory => new Java.IO.File(Device.Current.ExternalStorageFolder);
    }

    public abstract class AsyncTask : Java.Lang.Object
    {
        protected virtual void OnPreExecute() { }

        protected abstract Java.Lang.Object DoInBackground(params Java.Lang.Object[] @params);

        protected virtual void OnPostExecute(Java.Lang.Object result) { }

        public AsyncTask Execute(params Java.Lang.Object[] @params)
        {
            var device = Device.Current;
            OnPreExecute();
            device.BeginWork();
            device.SerialExecutor = device.SerialExecutor.ContinueWith(previous =>
            {
                try
                {
                    if (device.AppRunning)
                    {
                        Java.Lang.Object result = null;
                        ExceptionDispatchInfo error = null;
                        try
                        {
                            result = DoInBackground(@params);
                        }
                        catch (Exception e)
                        {
                            error = ExceptionDispatchInfo.Capture(e);
                        }
                        // An exception in DoInBackground crashes the app, as on Android.
                        device.Post(() =>
                        {
                            error?.Throw();
                            OnPostExecute(result);
                        });
                    }
                }
                finally
                {
                    device.EndWork();
                }
            }, TaskScheduler.Default);
            return this;
        }
    }
}
