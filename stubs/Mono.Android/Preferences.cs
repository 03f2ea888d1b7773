// Stand-in for Mono.Android (Xamarin.Android): Android.Preferences. Covers PreferenceManager's default shared
// preferences (typed values kept in an XML file in the device's data folder, so they survive a restart),
// PreferenceActivity.AddPreferencesFromResource (reads a preference XML into PreferenceScreen,
// CheckBoxPreference, EditTextPreference; keys may be @string/ references; defaults are stored when nothing
// is stored yet) and OnPreferenceTreeClick.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Android.App;
using Android.Content;
using Android.Views;

namespace Android.Preferences
{
    public static class PreferenceManager
    {
        /// <summary>
        /// The context is ignored, so every caller gets the device's single store, whereas Android
        /// picks the default file from the context's package name.
        /// </summary>
        public static ISharedPreferences GetDefaultSharedPreferences(Context context) => Device.Current.Preferences;
    }

    /// <summary>The values in memory and in the file &lt;map&gt;&lt;string|int|boolean name=".."&gt;..&lt;/map&gt;, as Android keeps them.</summary>
    sealed class SharedPreferences : Java.Lang.Object, ISharedPreferences
    {
        readonly string file;
        readonly Dictionary<string, object> map = new Dictionary<string, object>();

        internal SharedPreferences(string file)
        {
            this.file = file;
            if (File.Exists(file))
            {
                foreach (var e in XDocument.Load(file).Root.Elements())
                {
                    var value = (string)e.Attribute("value");
                    map[(string)e.Attribute("name")] = e.Name.LocalName == "int" ? int.Parse(value) : e.Name.LocalName == "boolean" ? bool.Parse(value) : (object)e.Value;
                }
            }
        }

        public string GetString(string key, string defValue) => Get(key, defValue);

        public int GetInt(string key, int defValue) => Get(key, defValue);

        public bool GetBoolean(string key, bool defValue) => Get(key, defValue);

        internal bool Contains(string key)
        {
            lock (map)
            {
                return map.ContainsKey(key);
            }
        }

        /// <summary>A value stored under another type throws, as Android's ClassCastException.</summary>
        T Get<T>(string key, T defValue)
        {
            lock (map)
            {
                return map.TryGetValue(key, out var value) ? (T)value : defValue;
            }
        }

        public ISharedPreferencesEditor Edit() => new Editor(this);

        sealed class Editor : Java.Lang.Object, ISharedPreferencesEditor
        {
            readonly SharedPreferences preferences;
            readonly Dictionary<string, object> changes = new Dictionary<string, object>();

            internal Editor(SharedPreferences preferences)
            {
                this.preferences = preferences;
            }

            public ISharedPreferencesEditor PutString(string key, string value) => Put(key, value);

            public ISharedPreferencesEditor PutInt(string key, int value) => Put(key, value);

            public ISharedPreferencesEditor PutBoolean(string key, bool value) => Put(key, value);

            ISharedPreferencesEditor Put(string key, object value)
            {
                changes[key] = value;
                return this;
            }

            /// <summary>
            /// This always returns true, and a failure while saving throws out of Commit instead of
            /// giving false as Android does.
            /// </summary>
            public bool Commit()
            {
                var map = preferences.map;
                lock (map)
                {
                    foreach (var change in changes)
                    {
                        map[change.Key] = change.Value;
                    }
                    Directory.CreateDirectory(Path.GetDirectoryName(preferences.file));
                    new XElement("map", map.Select(p => p.Value is string s
                        ? new XElement("string", new XAttribute("name", p.Key), s)
                        : new XElement(p.Value is int ? "int" : "boolean", new XAttribute("name", p.Key), new XAttribute("value", p.Value is bool b ? (b ? "true" : "false") : p.Value))))
                        .Save(preferences.file);
                }
                return true;
            }
        }
    }

    public class Preference : Java.Lang.Object
    {
        internal string defaultValue;

        /// <summary>
        /// The context is dropped, and preferences reach the store through Device.Current instead.
        /// </summary>
        public Preference(Context context) { }

        public string Key { get; set; }

        /// <summary>Reads the stored value, or stores the default when nothing is stored yet.</summary>
        internal virtual void SetInitialValue() { }

        internal bool HasStoredValue => ((SharedPreferences)Device.Current.Preferences).Contains(Key);

        internal ISharedPreferences Preferences => Device.Current.Preferences;
    }

    public class PreferenceGroup : Preference
    {
        readonly List<Preference> preferences = new List<Preference>();

        public PreferenceGroup(Context context) : base(context) { }

        public bool AddPreference(Preference preference)
        {
            preferences.Add(preference);
            return true;
        }

        public Preference FindPreference(string key)
        {
            foreach (var preference in preferences)
            {
                var found = preference.Key == key ? preference : (preference as PreferenceGroup)?.FindPreference(key);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }
    }

    public sealed class PreferenceScreen : PreferenceGroup
    {
        public PreferenceScreen(Context context) : base(context) { }
    }

    public class CheckBoxPreference : Preference
    {
        bool isChecked;

        public CheckBoxPreference(Context context) : base(context) { }

        public bool Checked
        {
            get => isChecked;
            set
            {
                isChecked = value;
                Preferences.Edit().PutBoolean(Key, value).Commit();
            }
        }

        internal override void SetInitialValue()
        {
            if (HasStoredValue)
            {
                isChecked = Preferences.GetBoolean(Key, false);
            }
            else if (defaultValue != null)
            {
                Checked = bool.Parse(defaultValue);
            }
        }
    }

    public class EditTextPreference : Preference
    {
        public EditTextPreference(Context context) : base(context) { }

        public string Text
        {
            // The getter reads the store on every call, so a value committed through another
            // editor shows at once, whereas Android returns the text the preference keeps itself.
            get => Preferences.GetString(Key, null);
            set => Preferences.Edit().PutString(Key, value).Commit();
        }

        internal override void SetInitialValue()
        {
            if (!HasStoredValue && defaultValue != null)
            {
                Text = defaultValue;
            }
        }
    }

    public partial class PreferenceActivity : ListActivity
    {
        static readonly XNamespace android = "http://schemas.android.com/apk/res/android";

        /// <summary>
        /// A second AddPreferencesFromResource call replaces this screen, whereas Android merges
        /// the new items into the existing one.
        /// </summary>
        public PreferenceScreen PreferenceScreen { get; set; }

        /// <summary>Each of the app's preference screens adds one resource, which becomes its PreferenceScreen.</summary>
        public void AddPreferencesFromResource(int preferencesResId) => PreferenceScreen = (PreferenceScreen)Inflate(Device.Current.Resources.Xml(preferencesResId, "xml", "layout"));

        Preference Inflate(XElement element)
        {
            var type = typeof(Preference).Assembly.GetType("Android.Preferences." + element.Name.LocalName.Split('.').Last());
            if (type == null || !typeof(Preference).IsAssignableFrom(type))
            {
                throw new InflateException("Error inflating class " + element.Name.LocalName);
            }
            var preference = (Preference)Activator.CreateInstance(type, this);
            var resources = Device.Current.Resources;
            preference.Key = resources.Text((string)element.Attribute(android + "key"));
            preference.defaultValue = resources.Text((string)element.Attribute(android + "defaultValue"));
            foreach (var child in element.Elements())
            {
                ((PreferenceGroup)preference).AddPreference(Inflate(child));
            }
            if (preference.Key != null)
            {
                preference.SetInitialValue();
            }
            return preference;
        }

        public virtual bool OnPreferenceTreeClick(PreferenceScreen preferenceScreen, Preference preference) => false;
    }
}
