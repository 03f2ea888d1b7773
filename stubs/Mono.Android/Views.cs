// Stand-in for Mono.Android (Xamarin.Android): Android.Views, Android.Widget and the framework ids in
// Android.Resource. Covers View (ids, visibility, Click/PerformClick, Post to the main thread, FindViewById
// over the tree), ViewGroup, LayoutInflater (builds the view tree from the app's layout XML: element name to
// view class, android:id to the designer's id, android:visibility, android:text), the window's display, and
// the widgets the app uses: text views, buttons, check boxes, image views, progress bar, Spinner, ListView
// with header views, ArrayAdapter and Toast (recorded by the device).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Views;

namespace Android
{
    public sealed class Resource
    {
        public sealed class Id
        {
            public const int Text1 = 16908308;
        }

        public sealed class Layout
        {
            public const int SimpleSpinnerItem = 17367048;
            public const int SimpleSpinnerDropDownItem = 17367049;
        }
    }
}

namespace Android.Views
{
    public enum ViewStates
    {
        Visible = 0,
        Invisible = 4,
        Gone = 8,
    }

    public enum ScrollbarStyles
    {
        OutsideInset = 50331648,
    }

    public enum WindowFeatures
    {
        NoTitle = 1,
    }

    public class InflateException : Exception
    {
        public InflateException(string message) : base(message) { }
    }

    public class View : Java.Lang.Object
    {
        public View(Context context)
        {
            Context = context;
        }

        public Context Context { get; }

        public int Id { get; set; } = -1;

        public ViewStates Visibility { get; set; }

        public bool Enabled { get; set; } = true;

        public bool Clickable { get; set; }

        public bool LongClickable { get; set; }

        public ScrollbarStyles ScrollBarStyle { get; set; }

        public ViewGroup.LayoutParams LayoutParameters { get; set; }

        internal ViewGroup parent;

        public event EventHandler Click;

        /// <summary>As Android's performClick: runs the click listener if there is one.</summary>
        public bool PerformClick()
        {
            if (Click == null)
            {
                return false;
            }
            Click(this, EventArgs.Empty);
            return true;
        }

        public bool Post(Action action)
        {
            Device.Current.Post(action);
            return true;
        }

        public View FindViewById(int id) => FindViewTraversal(id);

        public T FindViewById<T>(int id) where T : View => (T)FindViewById(id);

        internal virtual View FindViewTraversal(int id) => Id == id ? this : null;
    }

    public class ViewGroup : View
    {
        readonly List<View> children = new List<View>();

        public ViewGroup(Context context) : base(context) { }

        public void AddView(View child)
        {
            // Android raises Java.Lang.IllegalStateException here, but this stub throws
            // InvalidOperationException carrying that text, so a catch for the Java type will not
            // match it.
            if (child.parent != null)
            {
                throw new InvalidOperationException("java.lang.IllegalStateException: The specified child already has a parent.");
            }
            child.parent = this;
            children.Add(child);
        }

        public void RemoveView(View view)
        {
            if (children.Remove(view))
            {
                view.parent = null;
            }
        }

        internal override View FindViewTraversal(int id) => base.FindViewTraversal(id) ?? children.Select(c => c.FindViewTraversal(id)).FirstOrDefault(v => v != null);

        public class LayoutParams : Java.Lang.Object
        {
            public const int MatchParent = -1;

            /// <summary>
            /// The width and height are dropped, since nothing in this stub lays views out.
            /// </summary>
            public LayoutParams(int width, int height) { }
        }
    }

    public class LayoutInflater : Java.Lang.Object
    {
        static readonly XNamespace android = "http://schemas.android.com/apk/res/android";
        static readonly Dictionary<string, Type> viewTypes = typeof(View).Assembly.GetTypes()
            .Where(t => typeof(View).IsAssignableFrom(t) && !t.IsAbstract && t.IsPublic).ToDictionary(t => t.Name);
        readonly Context context;

        LayoutInflater(Context context)
        {
            this.context = context;
        }

        public static LayoutInflater From(Context context) => new LayoutInflater(context);

        public View Inflate(int resource, ViewGroup root) => Inflate(resource, root, root != null);

        public View Inflate(int resource, ViewGroup root, bool attachToRoot)
        {
            var view = Build(Device.Current.Resources.Xml(resource, "layout"));
            if (root != null && attachToRoot)
            {
                root.AddView(view);
                return root;
            }
            return view;
        }

        View Build(XElement element)
        {
            // Only the part after the last dot is matched, against this assembly's public
            // non-abstract View types, so a qualified name resolves to the stub class with the
            // same simple name. Android loads a qualified name as that exact class.
            if (!viewTypes.TryGetValue(element.Name.LocalName.Split('.').Last(), out var type))
            {
                throw new InflateException("Error inflating class " + element.Name.LocalName);
            }
            var view = (View)Activator.CreateInstance(type, context);
            var resources = Device.Current.Resources;
            var id = (string)element.Attribute(android + "id");
            if (id != null)
            {
                view.Id = resources.Id(id);
            }
            var visibility = (string)element.Attribute(android + "visibility");
            if (visibility != null)
            {
                view.Visibility = (ViewStates)Enum.Parse(typeof(ViewStates), visibility, true);
            }
            var text = (string)element.Attribute(android + "text");
            if (text != null && view is Android.Widget.TextView textView)
            {
                textView.Text = resources.Text(text);
            }
            foreach (var child in element.Elements())
            {
                var group = view as ViewGroup ?? throw new InflateException(element.Name.LocalName + " cannot hold child views");
                group.AddView(Build(child));
            }
            return view;
        }
    }

    public class Display : Java.Lang.Object
    {
        internal Display(int width, int height)
        {
            Width = width;
            Height = height;
        }

        public int Width { get; }

        public int Height { get; }
    }

    public interface IWindowManager
    {
        Display DefaultDisplay { get; }
    }

    sealed class WindowManagerImpl : Java.Lang.Object, IWindowManager
    {
        public Display DefaultDisplay => Device.Current.Display;
    }
}

namespace Android.Widget
{
    public class TextView : View
    {
        public TextView(Context context) : base(context) { }

        /// <summary>
        /// Setting null keeps null here, whereas Android's TextView stores an empty string instead.
        /// </summary>
        public string Text { get; set; } = string.Empty;
    }

    public class EditText : TextView
    {
        public EditText(Context context) : base(context) { }
    }

    public class Button : TextView
    {
        public Button(Context context) : base(context) { }
    }

    public class CheckBox : Button
    {
        public CheckBox(Context context) : base(context) { }

        /// <summary>
        /// PerformClick on this stub leaves Checked as it is, whereas Android's CompoundButton
        /// toggles the state before it calls the click listener.
        /// </summary>
        public bool Checked { get; set; }
    }

    public partial class ImageView : View
    {
        Bitmap bitmap;
        int resource;

        public ImageView(Context context) : base(context) { }

        public void SetImageBitmap(Bitmap bm)
        {
            bitmap = bm;
            resource = 0;
        }

        public void SetImageResource(int resId)
        {
            resource = resId;
            bitmap = null;
        }

        public void SetAlpha(int alpha) { }
    }

    public class ImageButton : ImageView
    {
        public ImageButton(Context context) : base(context) { }
    }

    public class ProgressBar : View
    {
        public ProgressBar(Context context) : base(context) { }
    }

    public class FrameLayout : ViewGroup
    {
        public FrameLayout(Context context) : base(context) { }
    }

    public class LinearLayout : ViewGroup
    {
        public LinearLayout(Context context) : base(context) { }
    }

    public interface IAdapter
    {
        int Count { get; }
        long GetItemId(int position);
        View GetView(int position, View convertView, ViewGroup parent);
    }

    public interface IListAdapter : IAdapter
    {
    }

    public interface ISpinnerAdapter : IAdapter
    {
    }

    public class ArrayAdapter<T> : Java.Lang.Object, IListAdapter, ISpinnerAdapter
    {
        readonly Context context;
        readonly IList<T> objects;

        public ArrayAdapter(Context context, int textViewResourceId, IList<T> objects)
        {
            this.context = context;
            this.objects = objects;
        }

        public virtual int Count => objects.Count;

        public virtual T GetItem(int position) => objects[position];

        public virtual long GetItemId(int position) => position;

        /// <summary>The framework's item layouts are a single TextView showing the item's text.</summary>
        public virtual View GetView(int position, View convertView, ViewGroup parent) => new TextView(context) { Text = GetItem(position)?.ToString() };

        public void SetDropDownViewResource(int resource) { }

        public void NotifyDataSetChanged() { }
    }

    public abstract class AdapterView : ViewGroup
    {
        protected AdapterView(Context context) : base(context) { }

        public class ItemLongClickEventArgs : EventArgs
        {
            /// <summary>
            /// Only the position is kept, and handled, parent, view and id are dropped.
            /// </summary>
            public ItemLongClickEventArgs(bool handled, AdapterView parent, View view, int position, long id)
            {
                Position = position;
            }

            public int Position { get; }
        }
    }

    public partial class ListView : AdapterView
    {
        readonly List<View> headers = new List<View>();
        internal Action<View, int, long> itemClick;

        public ListView(Context context) : base(context) { }

        public IListAdapter Adapter { get; set; }

        public int HeaderViewsCount => headers.Count;

        public event EventHandler<ItemLongClickEventArgs> ItemLongClick;

        public void AddHeaderView(View v, Java.Lang.Object data, bool isSelectable) => headers.Add(v);

        public bool PerformItemClick(View view, int position, long id)
        {
            if (itemClick == null)
            {
                return false;
            }
            itemClick(view, position, id);
            return true;
        }

        internal override View FindViewTraversal(int id) => base.FindViewTraversal(id) ?? headers.Select(h => h.FindViewTraversal(id)).FirstOrDefault(v => v != null);
    }

    public class Spinner : AdapterView
    {
        ISpinnerAdapter adapter;

        public Spinner(Context context) : base(context) { }

        public ISpinnerAdapter Adapter
        {
            get => adapter;
            set
            {
                adapter = value;
                SelectedItemPosition = value != null && value.Count > 0 ? 0 : -1;
            }
        }

        public int SelectedItemPosition { get; private set; } = -1;

        /// <summary>
        /// Each read builds a new TextView from the adapter, so changes made to the returned view
        /// are lost, whereas Android returns the child actually shown.
        /// </summary>
        public View SelectedView => adapter != null && SelectedItemPosition >= 0 && SelectedItemPosition < adapter.Count ? adapter.GetView(SelectedItemPosition, null, this) : null;

        public void SetSelection(int position) => SelectedItemPosition = position;
    }

    public enum ToastLength
    {
        Short = 0,
        Long = 1,
    }

    public class Toast : Java.Lang.Object
    {
        readonly string text;

        Toast(string text)
        {
            this.text = text;
        }

        /// <summary>
        /// The duration is ignored, and Show only records the text with the device, so nothing is
        /// displayed.
        /// </summary>
        public static Toast MakeText(Context context, string text, ToastLength duration) => new Toast(text);

        public void Show() => Device.Current.Record(text);
    }
}
