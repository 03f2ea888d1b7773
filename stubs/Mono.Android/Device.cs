// Stand-in for Mono.Android (Xamarin.Android): the host's side of the stand-in, for tests and the launcher.
// Not Android API. The Device is the phone: it owns the app's main thread (its own thread, with a message
// queue and a SynchronizationContext, as Xamarin installs one), the activity stack, the showing dialogs, the
// toasts and view intents, the shared preferences file and the folders.
//
//   using (var device = new Device(dataFolder, externalStorageFolder))   // a new device replaces the last one
//   {
//       device.Launch(typeof(SplashActivity));                           // as Android launches the MainLauncher
//       device.RunUntilIdle();                                            // main loop idle, no background work
//       var main = (Main)device.CurrentActivity;
//       device.Run(() => main.FindViewById<ImageButton>(Resource.Id.maps).PerformClick());
//   }
//
// Host API (this file):
//   Device(string dataFolder, string externalStorageFolder); static Device Current
//   Dispose()                                                     drops the app without running its code (StopApp first for OnStop/OnDestroy)
//   string DataFolder, ExternalStorageFolder, PrivateFolder
//   Activity Launch(Type activityType); Activity CurrentActivity; IReadOnlyList<Activity> Activities
//   void Run(Action action); T Run<T>(Func<T> func)              run on the main thread and wait
//   bool RunUntilIdle()                                           false when 30 s pass first
//   void PressBack(); void Rotate(); void StopApp()
//   IReadOnlyList<Dialog> Dialogs (visible ones); IReadOnlyList<string> Toasts; IReadOnlyList<Intent> ViewIntents;
//   IReadOnlyList<WebView> WebViews
//   Dialog.TitleText, Dialog.MessageText, AlertDialog.Press(DialogButtonType)
//   WebView.LoadedUrls, WebView.CallJavascriptInterface(name, method, args), WebView.RequestResource(url),
//   WebView.Navigate(url)
//   ListView.RowCount, ListView.GetRowView(position), ListView.ClickItem(position), ListView.LongClickItem(position)
//   PreferenceActivity.ClickPreference(key); ImageView.ImageBitmap, ImageView.ImageResource; Bitmap.DrawnTexts
//
// Preferences may be set before Launch: PreferenceManager.GetDefaultSharedPreferences(null).Edit()...Commit().
//
// Playing the map page: there is no JavaScript engine, so a test answers for the page. What the page sends
// back goes through the object Main adds as "Android" (JSInterface.setText puts the text into the hidden
// TextView): webView.CallJavascriptInterface("Android", "setText", text), on a JavaBridge thread, without the
// main thread. The app loads a javascript: URL and reads that TextView 500 ms later on the main thread, so the
// reply may be played before the action that reads it, or from a host thread once the URL is in LoadedUrls.
// The page's resource loads and navigations: webView.RequestResource(url), webView.Navigate(url).
//
// Threading: app objects belong to the main thread. From a test, touch them inside device.Run(...); the
// helpers above marshal themselves. An exception on the main thread outside Run crashes the app, as on
// Android: every later host call throws it (wrapped). Device.Current serves one device at a time, so tests
// using devices must not run in parallel.
//
// The private folder: Mono reads HOME once, when the process starts, and Environment.SpecialFolder.Personal
// (the app's private folder) stays that path. If that path does not exist, is a link left by an earlier device,
// or is a folder holding no files (only empty folders, such as Mono's .config/.mono/certs), the device links it
// to <data folder>/files, so each device has its own. Start the process with HOME naming such a path (e.g. a
// test run's settings giving HOME=/tmp/quickplan-home); otherwise PrivateFolder is HOME as it is, untouched.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.Graphics;
using Android.OS;
using Android.Preferences;
using Android.Views;
using Android.Webkit;
using Android.Widget;

namespace Android.App
{
    public sealed class Device : IDisposable
    {
        static Device current;
        static readonly TimeSpan DefaultLimit = TimeSpan.FromSeconds(30);
        static readonly TimeSpan RunLimit = TimeSpan.FromSeconds(120);

        readonly object gate = new object();
        readonly Queue<KeyValuePair<Action, bool>> queue = new Queue<KeyValuePair<Action, bool>>();  // action, posted by the app
        readonly Thread thread;
        readonly List<Activity> stack = new List<Activity>();
        readonly List<Dialog> dialogs = new List<Dialog>();
        readonly List<string> toasts = new List<string>();
        readonly List<Intent> intents = new List<Intent>();
        readonly List<WebView> webViews = new List<WebView>();
        readonly Dictionary<IntPtr, object> handles = new Dictionary<IntPtr, object>();
        int pending, lastHandle, width = 800, height = 480;
        bool busy, running, disposed;
        Exception crash;
        SharedPreferences preferences;

        public Device(string dataFolder, string externalStorageFolder)
        {
            current?.Dispose();
            DataFolder = Path.GetFullPath(dataFolder);
            ExternalStorageFolder = Directory.CreateDirectory(externalStorageFolder).FullName;
            PrivateFolder = PointPrivateFolder(Directory.CreateDirectory(Path.Combine(DataFolder, "files")).FullName);
            Application = new Application();
            current = this;
            thread = new Thread(Loop) { IsBackground = true, Name = "main" };
            thread.Start();
        }

        public static Device Current => current ?? throw new InvalidOperationException("No device is running.");

        public string DataFolder { get; }

        public string ExternalStorageFolder { get; }

        /// <summary>Where the app's private files go (Environment.SpecialFolder.Personal).</summary>
        public string PrivateFolder { get; }

        /// <summary>Starts the app with this activity, as Android starts the MainLauncher; returns once its OnCreate and OnPostCreate ran.</summary>
        public Activity Launch(Type activityType) => Run(() =>
        {
            if (appAssembly != activityType.Assembly)
            {
                appAssembly = activityType.Assembly;
                Resources = new Resources(appAssembly);
            }
            lock (gate)
            {
                running = true;
            }
            return Start(activityType, null, -1);
        });

        public Activity CurrentActivity => Run(() => stack.LastOrDefault());

        public IReadOnlyList<Activity> Activities => Run(() => stack.ToArray());

        public IReadOnlyList<Dialog> Dialogs => Snapshot(dialogs);

        public IReadOnlyList<string> Toasts => Snapshot(toasts);

        public IReadOnlyList<Intent> ViewIntents => Snapshot(intents);

        public IReadOnlyList<WebView> WebViews => Snapshot(webViews);

        public void Run(Action action) => Run<object>(() =>
        {
            action();
            return null;
        });

        public T Run<T>(Func<T> func)
        {
            if (IsMainThread)
            {
                return func();
            }
            ThrowIfCrashed();
            var result = default(T);
            ExceptionDispatchInfo error = null;
            var done = new ManualResetEventSlim();
            lock (gate)
            {
                if (disposed)
                {
                    throw new ObjectDisposedException(nameof(Device));
                }
                queue.Enqueue(new KeyValuePair<Action, bool>(() =>
                {
                    try { result = func(); }
                    catch (Exception e) { error = ExceptionDispatchInfo.Capture(e); }
                    finally { done.Set(); }
                }, false));
                Monitor.PulseAll(gate);
            }
            if (!done.Wait(RunLimit))
            {
                throw new TimeoutException("The main thread did not run the call within " + RunLimit.TotalSeconds + " s.");
            }
            error?.Throw();
            return result;
        }

        /// <summary>Waits until the main queue is empty and no background work (AsyncTask, WebClient, page load) is left.</summary>
        public bool RunUntilIdle()
        {
            if (IsMainThread)
            {
                throw new InvalidOperationException("RunUntilIdle waits for the main thread; call it from the host.");
            }
            var deadline = DateTime.UtcNow + DefaultLimit;
            lock (gate)
            {
                while (crash == null && (busy || pending > 0 || queue.Count > 0))
                {
                    var left = deadline - DateTime.UtcNow;
                    if (left <= TimeSpan.Zero)
                    {
                        return false;
                    }
                    Monitor.Wait(gate, left);
                }
            }
            ThrowIfCrashed();
            return true;
        }

        /// <summary>The back key: closes the top dialog if one shows, else goes to the top activity's OnBackPressed.</summary>
        public void PressBack() => Run(() =>
        {
            var dialog = Snapshot(dialogs).LastOrDefault();
            if (dialog != null)
            {
                dialog.Dismiss();
            }
            else
            {
                stack.LastOrDefault()?.OnBackPressed();
            }
        });

        /// <summary>Turns the device: activities declaring ConfigChanges.Orientation get OnConfigurationChanged, others are made anew.</summary>
        public void Rotate() => Run(() =>
        {
            var turned = width;
            width = height;
            height = turned;
            var configuration = new Configuration();
            foreach (var activity in stack.ToArray())
            {
                if (((activity.GetType().GetCustomAttribute<ActivityAttribute>()?.ConfigurationChanges ?? 0) & ConfigChanges.Orientation) != 0)
                {
                    activity.OnConfigurationChanged(configuration);
                    continue;
                }
                var fresh = (Activity)Activator.CreateInstance(activity.GetType());
                fresh.caller = activity.caller;
                fresh.requestCode = activity.requestCode;
                stack[stack.IndexOf(activity)] = fresh;
                stack.Where(a => a.caller == activity).ToList().ForEach(a => a.caller = fresh);
                RemoveDialogs(activity);
                activity.StopAndDestroy();
                fresh.Create(new Bundle());
            }
        });

        /// <summary>The system stops the app: each activity, top first, gets OnStop and OnDestroy; what the app posts later is dropped.</summary>
        public void StopApp() => Run(() =>
        {
            while (stack.Count > 0)
            {
                var activity = stack[stack.Count - 1];
                stack.Remove(activity);
                RemoveDialogs(activity);
                activity.StopAndDestroy();
            }
            lock (gate)
            {
                running = false;
                dialogs.Clear();
            }
        });

        public void Dispose()
        {
            lock (gate)
            {
                if (disposed)
                {
                    return;
                }
                disposed = true;
                running = false;
                Monitor.PulseAll(gate);
            }
            if (current == this)
            {
                current = null;
            }
            if (!IsMainThread)
            {
                thread.Join(TimeSpan.FromSeconds(10));
            }
        }

        // ---- for the rest of the stand-in ----

        Assembly appAssembly;

        Resources resources;

        internal Resources Resources
        {
            get => resources ?? throw new InvalidOperationException("The app's resources are known once the device launches an activity of the app.");
            private set => resources = value;
        }

        internal Application Application { get; }

        internal ISharedPreferences Preferences
        {
            get
            {
                lock (gate)
                {
                    return preferences ?? (preferences = new SharedPreferences(Path.Combine(DataFolder, "shared_prefs", "default_preferences.xml")));
                }
            }
        }

        internal Display Display => new Display(width, height);

        internal Task SerialExecutor { get; set; } = Task.FromResult(0);

        internal bool AppRunning => running;

        internal bool IsMainThread => Thread.CurrentThread == thread;

        /// <summary>Queues work for the main thread; dropped once the app is stopped or crashed.</summary>
        internal void Post(Action action)
        {
            lock (gate)
            {
                if (running)
                {
                    queue.Enqueue(new KeyValuePair<Action, bool>(action, true));
                    Monitor.PulseAll(gate);
                }
            }
        }

        internal void BeginWork()
        {
            lock (gate)
            {
                pending++;
            }
        }

        internal void EndWork()
        {
            lock (gate)
            {
                pending--;
                Monitor.PulseAll(gate);
            }
        }

        internal Activity Start(Type type, Activity caller, int requestCode)
        {
            var previous = stack.LastOrDefault();
            var activity = (Activity)Activator.CreateInstance(type);
            activity.caller = caller;
            activity.requestCode = requestCode;
            stack.Add(activity);
            activity.Create(null);
            if (previous != null && previous.GetType().GetCustomAttribute<ActivityAttribute>()?.NoHistory == true)
            {
                End(previous);
            }
            return activity;
        }

        /// <summary>An activity ends: its result goes to the activity that asked for it, then OnStop and OnDestroy.</summary>
        internal void End(Activity activity)
        {
            if (!stack.Remove(activity))
            {
                return;
            }
            RemoveDialogs(activity);
            if (activity.requestCode >= 0 && stack.Contains(activity.caller))
            {
                activity.caller.DeliverResult(activity.requestCode, activity.resultCode, activity.resultData);
            }
            activity.StopAndDestroy();
        }

        internal void ShowDialog(Dialog dialog, bool visible)
        {
            lock (gate)
            {
                dialogs.Remove(dialog);
                if (visible)
                {
                    dialogs.Add(dialog);
                }
            }
        }

        internal void Record(string toast) => Add(toasts, toast);

        internal void Record(Intent intent) => Add(intents, intent);

        internal void Record(WebView webView) => Add(webViews, webView);

        internal IntPtr NewHandle(object target)
        {
            lock (handles)
            {
                var handle = new IntPtr(++lastHandle);
                handles[handle] = target;
                return handle;
            }
        }

        internal object FromHandle(IntPtr handle)
        {
            lock (handles)
            {
                return handles.TryGetValue(handle, out var target) ? target : throw new ArgumentException("Invalid JNI handle " + handle);
            }
        }

        void RemoveDialogs(Activity activity)
        {
            lock (gate)
            {
                dialogs.RemoveAll(d => d.Context == activity);
            }
        }

        void Add<T>(List<T> list, T item)
        {
            lock (gate)
            {
                list.Add(item);
            }
        }

        T[] Snapshot<T>(List<T> list)
        {
            lock (gate)
            {
                return list.ToArray();
            }
        }

        void ThrowIfCrashed()
        {
            if (crash != null)
            {
                throw new InvalidOperationException("The app crashed on its main thread: " + crash.Message, crash);
            }
        }

        void Loop()
        {
            SynchronizationContext.SetSynchronizationContext(new MainThreadContext(this));
            while (true)
            {
                KeyValuePair<Action, bool> next;
                lock (gate)
                {
                    while (queue.Count == 0 && !disposed)
                    {
                        Monitor.Wait(gate);
                    }
                    if (disposed)
                    {
                        return;
                    }
                    next = queue.Dequeue();
                    busy = !next.Value || running;
                    if (!busy)
                    {
                        Monitor.PulseAll(gate);
                        continue;
                    }
                }
                try
                {
                    next.Key();
                }
                catch (Exception e)
                {
                    lock (gate)
                    {
                        crash = crash ?? e;
                        running = false;
                    }
                }
                finally
                {
                    lock (gate)
                    {
                        busy = false;
                        Monitor.PulseAll(gate);
                    }
                }
            }
        }

        [DllImport("libc", SetLastError = true)]
        static extern int symlink(string target, string linkpath);

        [DllImport("libc", SetLastError = true)]
        static extern int unlink(string pathname);

        [DllImport("libc", SetLastError = true)]
        static extern IntPtr readlink(string pathname, byte[] buffer, IntPtr size);

        /// <summary>Links Personal to the folder if Personal is free, a link left by a device, or a folder without files (only empty folders, as Mono's .config/.mono/certs).</summary>
        static string PointPrivateFolder(string folder)
        {
            var personal = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal).TrimEnd('/');
            if (personal.Length == 0 || personal == folder)
            {
                return folder;
            }
            var buffer = new byte[4096];
            var length = (long)readlink(personal, buffer, new IntPtr(buffer.Length));
            var linked = length > 0;
            var free = linked ? Path.GetFileName(Encoding.UTF8.GetString(buffer, 0, (int)length).TrimEnd('/')) == "files"
                : Directory.Exists(personal) ? !HasFiles(personal) : !File.Exists(personal);
            if (free)
            {
                if (!linked && Directory.Exists(personal))
                {
                    Directory.Delete(personal, true);
                }
                unlink(personal);
                Directory.CreateDirectory(Path.GetDirectoryName(personal));
                if (symlink(folder, personal) == 0)
                {
                    return folder;
                }
            }
            return personal;
        }

        static bool HasFiles(string folder)
        {
            try
            {
                return Directory.EnumerateFiles(folder, "*", SearchOption.AllDirectories).Any();
            }
            catch (Exception)
            {
                return true;
            }
        }

        sealed class MainThreadContext : SynchronizationContext
        {
            readonly Device device;

            public MainThreadContext(Device device)
            {
                this.device = device;
            }

            public override void Post(SendOrPostCallback d, object state) => device.Post(() => d(state));

            public override void Send(SendOrPostCallback d, object state) => device.Run(() => d(state));

            public override void OperationStarted() => device.BeginWork();

            public override void OperationCompleted() => device.EndWork();

            public override SynchronizationContext CreateCopy() => this;
        }
    }

    public partial class Dialog
    {
        /// <summary>Host: the title the dialog shows.</summary>
        public string TitleText => title;

        /// <summary>Host: the message the dialog shows.</summary>
        public string MessageText => message;
    }

    public partial class AlertDialog
    {
        /// <summary>Host: presses one of the dialog's buttons, on the main thread.</summary>
        public void Press(DialogButtonType which) => Device.Current.Run(() =>
        {
            (GetButton((int)which) ?? throw new InvalidOperationException("The dialog has no " + which + " button.")).PerformClick();
        });
    }
}

namespace Android.Preferences
{
    public partial class PreferenceActivity
    {
        /// <summary>Host: clicks a preference as Android does, on the main thread: a checkbox toggles, then OnPreferenceTreeClick runs.</summary>
        public bool ClickPreference(string key) => Device.Current.Run(() =>
        {
            var preference = PreferenceScreen?.FindPreference(key) ?? throw new ArgumentException("No preference with key " + key);
            if (preference is CheckBoxPreference checkBox)
            {
                checkBox.Checked = !checkBox.Checked;
            }
            return OnPreferenceTreeClick(PreferenceScreen, preference);
        });
    }
}

namespace Android.Widget
{
    public partial class ListView
    {
        /// <summary>Host: header views plus the adapter's rows.</summary>
        public int RowCount => HeaderViewsCount + (Adapter?.Count ?? 0);

        /// <summary>Host: the view at a list position (headers first), made by the adapter on the main thread.</summary>
        public View GetRowView(int position) => Device.Current.Run(() => position < HeaderViewsCount ? headers[position] : Adapter.GetView(position - HeaderViewsCount, null, this));

        /// <summary>Host: a tap on a row (PerformItemClick, which reaches ListActivity.OnListItemClick).</summary>
        public bool ClickItem(int position) => Device.Current.Run(() => PerformItemClick(GetRowView(position), position, RowId(position)));

        /// <summary>Host: a long press on a row (the ItemLongClick event).</summary>
        public bool LongClickItem(int position) => Device.Current.Run(() =>
        {
            var e = new ItemLongClickEventArgs(false, this, GetRowView(position), position, RowId(position));
            ItemLongClick?.Invoke(this, e);
            return ItemLongClick != null;
        });

        long RowId(int position) => position < HeaderViewsCount ? -1 : Adapter.GetItemId(position - HeaderViewsCount);
    }

    public partial class ImageView
    {
        /// <summary>Host: the bitmap last set with SetImageBitmap (null after SetImageResource).</summary>
        public Bitmap ImageBitmap => bitmap;

        /// <summary>Host: the drawable id last set with SetImageResource (0 after SetImageBitmap).</summary>
        public int ImageResource => resource;
    }
}

namespace Android.Graphics
{
    public sealed partial class Bitmap
    {
        /// <summary>Host: the texts drawn on the bitmap with Canvas.DrawText.</summary>
        public IReadOnlyList<string> DrawnTexts => texts.ToArray();
    }
}

namespace Android.Webkit
{
    public partial class WebView
    {
        /// <summary>Host: every URL given to LoadUrl, in order.</summary>
        public IReadOnlyList<string> LoadedUrls
        {
            get
            {
                lock (loadedUrls)
                {
                    return loadedUrls.ToArray();
                }
            }
        }

        /// <summary>
        /// Host, playing the page: calls the [JavascriptInterface] method exported as <paramref name="method"/> of the
        /// object added under <paramref name="interfaceName"/>, on a worker thread as Android's JavaBridge does, and
        /// waits for it (e.g. CallJavascriptInterface("Android", "setText", "3,51.5,-0.4") as the page's Android.setText).
        /// </summary>
        public object CallJavascriptInterface(string interfaceName, string method, params object[] args)
        {
            var target = (Settings.JavaScriptEnabled && interfaces.TryGetValue(interfaceName, out var o) ? o.Peer : null)
                ?? throw new ArgumentException("The page has no JavaScript interface named " + interfaceName);
            var call = target.GetType().GetMethods().FirstOrDefault(m => m.IsDefined(typeof(JavascriptInterfaceAttribute), true) && (m.GetCustomAttribute<Java.Interop.ExportAttribute>()?.Name ?? m.Name) == method)
                ?? throw new MissingMethodException(interfaceName + "." + method + " is not a JavaScript interface method");
            object result = null;
            Exception error = null;
            var bridge = new Thread(() =>
            {
                try { result = call.Invoke(target, args); }
                catch (TargetInvocationException e) { error = e.InnerException; }
            }) { Name = "JavaBridge" };
            bridge.Start();
            bridge.Join();
            if (error != null)
            {
                ExceptionDispatchInfo.Capture(error).Throw();
            }
            return result;
        }

        /// <summary>Host, playing the page: the page loads a resource (the client's OnLoadResource), on the main thread.</summary>
        public void RequestResource(string url) => Device.Current.Run(() => client.OnLoadResource(this, url));

        /// <summary>Host, playing the page: the page navigates; unless the client's ShouldOverrideUrlLoading takes it, the URL loads.</summary>
        public void Navigate(string url) => Device.Current.Run(() =>
        {
            if (!client.ShouldOverrideUrlLoading(this, url))
            {
                LoadUrl(url);
            }
        });
    }
}
