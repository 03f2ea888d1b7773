// Stand-in for Mono.Android (Xamarin.Android): Android.App. Covers the [Activity] attribute, Activity (life
// cycle driven by the Device: create, results to the caller, back key, finish, configuration changes),
// Application, ListActivity, and the dialogs (Dialog, AlertDialog with its Builder, ProgressDialog), which
// the device lists while they show.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.OS;
using Android.Views;
using Android.Widget;

namespace Android.App
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public string Icon { get; set; }
        public string Theme { get; set; }
        public bool MainLauncher { get; set; }
        public bool NoHistory { get; set; }
        public ConfigChanges ConfigurationChanges { get; set; }
    }

    public enum Result
    {
        Canceled = 0,
        Ok = -1,
    }

    public class Application : Context
    {
    }

    public class Activity : Context
    {
        internal Activity caller;
        internal int requestCode = -1;
        internal Result resultCode = Result.Canceled;
        internal Intent resultData;
        bool finishing;
        View content;

        public string Title { get; set; }

        public Application Application => Device.Current.Application;

        public LayoutInflater LayoutInflater => LayoutInflater.From(this);

        public IWindowManager WindowManager => new WindowManagerImpl();

        protected virtual void OnCreate(Bundle savedInstanceState) { }

        protected virtual void OnPostCreate(Bundle savedInstanceState) { }

        protected virtual void OnStop() { }

        protected virtual void OnDestroy() { }

        protected virtual void OnActivityResult(int requestCode, Result resultCode, Intent data) { }

        public virtual void OnBackPressed() => Finish();

        public virtual void OnConfigurationChanged(Configuration newConfig) { }

        /// <summary>
        /// Always gives true and never checks order in this stub; Android's RequestWindowFeature
        /// throws once content has already been set.
        /// </summary>
        public bool RequestWindowFeature(WindowFeatures featureId) => true;

        public virtual void SetContentView(int layoutResID) => content = LayoutInflater.Inflate(layoutResID, null);

        internal void SetContent(View view) => content = view;

        public View FindViewById(int id) => content?.FindViewById(id);

        public T FindViewById<T>(int id) where T : View => (T)FindViewById(id);

        public void StartActivity(Type type) => StartActivityForResult(type, -1);

        public void StartActivityForResult(Type activityType, int requestCode)
        {
            var device = Device.Current;
            device.Post(() => device.Start(activityType, this, requestCode));
        }

        /// <summary>There is no other app here: a view intent is recorded by the device.</summary>
        public void StartActivity(Intent intent) => Device.Current.Record(intent);

        public void SetResult(Result resultCode) => SetResult(resultCode, null);

        public void SetResult(Result resultCode, Intent data)
        {
            this.resultCode = resultCode;
            resultData = data;
        }

        public virtual void Finish()
        {
            if (!finishing)
            {
                finishing = true;
                var device = Device.Current;
                device.Post(() => device.End(this));
            }
        }

        public void RunOnUiThread(Action action)
        {
            if (Device.Current.IsMainThread)
            {
                action();
            }
            else
            {
                Device.Current.Post(action);
            }
        }

        /// <summary>
        /// Only OnCreate then OnPostCreate run in this stub; Android also calls OnStart between
        /// them and OnResume after.
        /// </summary>
        internal void Create(Bundle bundle)
        {
            OnCreate(bundle);
            OnPostCreate(bundle);
        }

        /// <summary>
        /// OnPause never runs here; Android calls OnPause before OnStop.
        /// </summary>
        internal void StopAndDestroy()
        {
            OnStop();
            OnDestroy();
        }

        internal void DeliverResult(int requestCode, Result resultCode, Intent data) => OnActivityResult(requestCode, resultCode, data);
    }

    public class ListActivity : Activity
    {
        ListView listView;

        public ListView ListView
        {
            get
            {
                if (listView == null)
                {
                    listView = new ListView(this);
                    listView.itemClick = (view, position, id) => OnListItemClick(listView, view, position, id);
                    SetContent(listView);
                }
                return listView;
            }
        }

        public IListAdapter ListAdapter
        {
            get => ListView.Adapter;
            set => ListView.Adapter = value;
        }

        protected virtual void OnListItemClick(ListView l, View v, int position, long id) { }
    }

    public partial class Dialog : Java.Lang.Object
    {
        internal string title, message;
        internal View view;

        public Dialog(Context context)
        {
            Context = context;
        }

        public Context Context { get; }

        /// <summary>As on Android, Hide keeps a dialog "showing" (its window is only made invisible); Dismiss ends it.</summary>
        public bool IsShowing { get; private set; }

        public void SetTitle(string title) => this.title = title;

        public virtual void Show()
        {
            IsShowing = true;
            Device.Current.ShowDialog(this, true);
        }

        public virtual void Hide() => Device.Current.ShowDialog(this, false);

        public virtual void Dismiss()
        {
            IsShowing = false;
            Device.Current.ShowDialog(this, false);
        }

        public View FindViewById(int id) => view?.FindViewById(id);
    }

    public partial class AlertDialog : Dialog
    {
        readonly Dictionary<int, Button> buttons = new Dictionary<int, Button>();

        protected internal AlertDialog(Context context) : base(context) { }

        public void SetMessage(string message) => this.message = message;

        public Button GetButton(int whichButton) => buttons.TryGetValue(whichButton, out var button) ? button : null;

        void SetButton(DialogButtonType which, string text, EventHandler<DialogClickEventArgs> handler)
        {
            var button = new Button(Context) { Text = text };
            button.Click += (sender, e) =>
            {
                handler?.Invoke(this, new DialogClickEventArgs());
                Dismiss();
            };
            buttons[(int)which] = button;
        }

        public class Builder : Java.Lang.Object
        {
            readonly AlertDialog dialog;

            public Builder(Context context)
            {
                dialog = new AlertDialog(context);
            }

            public Builder SetTitle(string title)
            {
                dialog.title = title;
                return this;
            }

            public Builder SetMessage(string message)
            {
                dialog.message = message;
                return this;
            }

            /// <summary>
            /// The icon id is ignored in this stub, while Android's Builder shows that icon in the
            /// dialog's title.
            /// </summary>
            public Builder SetIcon(int iconId) => this;

            public Builder SetView(View view)
            {
                dialog.view = view;
                return this;
            }

            public Builder SetPositiveButton(string text, EventHandler<DialogClickEventArgs> handler) => Button(DialogButtonType.Positive, text, handler);

            public Builder SetNegativeButton(string text, EventHandler<DialogClickEventArgs> handler) => Button(DialogButtonType.Negative, text, handler);

            public Builder SetNeutralButton(string text, EventHandler<DialogClickEventArgs> handler) => Button(DialogButtonType.Neutral, text, handler);

            Builder Button(DialogButtonType which, string text, EventHandler<DialogClickEventArgs> handler)
            {
                dialog.SetButton(which, text, handler);
                return this;
            }

            /// <summary>
            /// Create and Show hand back the one dialog made in the Builder's constructor, so later
            /// Builder calls still change it; Android's Builder makes a new dialog on each Create.
            /// </summary>
            public AlertDialog Create() => dialog;

            public AlertDialog Show()
            {
                dialog.Show();
                return dialog;
            }
        }
    }

    public enum ProgressDialogStyle
    {
        Spinner = 0,
    }

    public class ProgressDialog : AlertDialog
    {
        public ProgressDialog(Context context) : base(context) { }

        public bool Indeterminate { get; set; }

        /// <summary>
        /// The style is ignored here; Android's ProgressDialog switches between its spinner and its
        /// horizontal bar.
        /// </summary>
        public void SetProgressStyle(ProgressDialogStyle style) { }

        public static ProgressDialog Show(Context context, string title, string message)
        {
            var dialog = new ProgressDialog(context);
            dialog.SetTitle(title);
            dialog.SetMessage(message);
            dialog.Show();
            return dialog;
        }
    }
}
