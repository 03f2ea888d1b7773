// Stand-in for Mono.Android (Xamarin.Android): Android.Content, Android.Content.PM, Android.Content.Res and
// Android.Net. Covers Context, Intent, the shared preferences interfaces, dialog click arguments, the package
// manager (version from the app's AndroidManifest.xml) and Resources, which reads the app's
// Resources/values/*.xml, layouts and preference XML found next to the app's assembly, naming ids through the
// app's Resource designer class (found by reflection). A missing resource throws NotFoundException.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using Android.App;
using Android.Content.PM;
using Android.Content.Res;

namespace Android.Content
{
    public abstract class Context : Java.Lang.Object
    {
        public virtual Resources Resources => Device.Current.Resources;

        public virtual string PackageName => Resources.PackageName;

        public virtual PackageManager PackageManager => new PackageManager();

        public string GetString(int resId) => Resources.GetString(resId);

        public string GetText(int resId) => Resources.GetString(resId);
    }

    public class Intent : Java.Lang.Object
    {
        public const string ActionView = "android.intent.action.VIEW";

        readonly Dictionary<string, object> extras = new Dictionary<string, object>();

        public Intent() { }

        public Intent(string action, Android.Net.Uri uri)
        {
            Action = action;
            Data = uri;
        }

        public string Action { get; set; }

        public Android.Net.Uri Data { get; set; }

        public Intent PutExtra(string name, int value)
        {
            extras[name] = value;
            return this;
        }

        public Intent PutExtra(string name, string[] value)
        {
            extras[name] = value;
            return this;
        }

        public int GetIntExtra(string name, int defaultValue) => extras.TryGetValue(name, out var v) && v is int i ? i : defaultValue;

        public string[] GetStringArrayExtra(string name) => extras.TryGetValue(name, out var v) ? v as string[] : null;
    }

    public interface ISharedPreferences
    {
        string GetString(string key, string defValue);
        int GetInt(string key, int defValue);
        bool GetBoolean(string key, bool defValue);
        ISharedPreferencesEditor Edit();
    }

    public interface ISharedPreferencesEditor
    {
        ISharedPreferencesEditor PutString(string key, string value);
        ISharedPreferencesEditor PutInt(string key, int value);
        ISharedPreferencesEditor PutBoolean(string key, bool value);
        bool Commit();
    }

    public enum DialogButtonType
    {
        Neutral = -3,
        Negative = -2,
        Positive = -1,
    }

    /// <summary>
    /// Carries no Which here, unlike Xamarin.Android's DialogClickEventArgs, which names the button
    /// that was pressed.
    /// </summary>
    public class DialogClickEventArgs : EventArgs
    {
    }
}

namespace Android.Content.PM
{
    [Flags]
    public enum ConfigChanges
    {
        KeyboardHidden = 32,
        Orientation = 128,
    }

    [Flags]
    public enum PackageInfoFlags
    {
    }

    public class PackageInfo : Java.Lang.Object
    {
        public string VersionName { get; internal set; }
    }

    public class PackageManager : Java.Lang.Object
    {
        internal PackageManager() { }

        /// <summary>
        /// Both arguments are ignored in this stub: any package name gives the app's own version,
        /// where Android throws NameNotFoundException for a package that is not installed.
        /// </summary>
        public PackageInfo GetPackageInfo(string packageName, PackageInfoFlags flags) => new PackageInfo { VersionName = Device.Current.Resources.VersionName };
    }
}

namespace Android.Content.Res
{
    /// <summary>
    /// Holds none of Android's configuration fields, such as Orientation or ScreenWidthDp.
    /// </summary>
    public class Configuration : Java.Lang.Object
    {
    }

    public class Resources : Java.Lang.Object
    {
        public class NotFoundException : Exception
        {
            public NotFoundException(string name) : base(name) { }
        }

        static readonly XNamespace android = "http://schemas.android.com/apk/res/android";
        readonly string folder;
        readonly Dictionary<string, string> names = new Dictionary<string, string>();   // "string:0x7f..." -> "string/name"
        readonly Dictionary<string, int> ids = new Dictionary<string, int>();           // "string/name" -> id
        readonly Dictionary<string, string> values = new Dictionary<string, string>();  // "string/name" -> value text
        XElement manifest;

        internal Resources(Assembly app)
        {
            // Next to the app's assembly (CodeBase: the original place even when a test runner shadow-copies).
            folder = Path.GetDirectoryName(new Uri(app.CodeBase).LocalPath);
            var designer = app.GetTypes().FirstOrDefault(t => t.Name == "Resource" && !t.IsNested && t.GetNestedType("String") != null)
                ?? throw new NotFoundException("No Resource designer class in " + app.GetName().Name);
            foreach (var nested in designer.GetNestedTypes())
            {
                var type = nested.Name == "Dimension" ? "dimen" : nested.Name.ToLowerInvariant();
                foreach (var field in nested.GetFields(BindingFlags.Public | BindingFlags.Static).Where(f => f.IsLiteral && f.FieldType == typeof(int)))
                {
                    var id = (int)field.GetRawConstantValue();
                    names[type + ":" + id] = type + "/" + field.Name;
                    ids[type + "/" + field.Name] = id;
                }
            }
            var valuesFolder = Path.Combine(folder, "Resources", "values");
            foreach (var file in Directory.Exists(valuesFolder) ? Directory.GetFiles(valuesFolder, "*.xml") : new string[0])
            {
                foreach (var e in XDocument.Load(file).Root.Elements())
                {
                    // Each value is kept as the element's text as written; Android also resolves a
                    // value that is a reference such as @string/other and handles backslash
                    // escapes and quotes in strings, which this stub does not.
                    values[e.Name.LocalName + "/" + (string)e.Attribute("name")] = e.Value;
                }
            }
        }

        internal string PackageName => (string)Manifest.Attribute("package");

        internal string VersionName => (string)Manifest.Attribute(android + "versionName");

        XElement Manifest => manifest ?? (manifest = XDocument.Load(Path.Combine(folder, "Properties", "AndroidManifest.xml")).Root);

        public string GetString(int id) => Value(Name(id, "string"));

        public int GetInteger(int id) => int.Parse(Value(Name(id, "integer")).Trim(), CultureInfo.InvariantCulture);

        /// <summary>Density 1 (160 dpi): dp and sp count as pixels.</summary>
        public int GetDimensionPixelSize(int id)
        {
            var match = Regex.Match(Value(Name(id, "dimen")).Trim(), @"^([\d.]+)(px|dp|dip|sp)$");
            if (!match.Success)
            {
                throw new NotFoundException("Resource ID #0x" + id.ToString("x") + " is not a dimension");
            }
            return (int)(double.Parse(match.Groups[1].Value, CultureInfo.InvariantCulture) + 0.5);
        }

        /// <summary>"type/name" of an id, looked up in the given resource types in turn.</summary>
        internal string Name(int id, params string[] types)
        {
            foreach (var type in types)
            {
                if (names.TryGetValue(type + ":" + id, out var name))
                {
                    return name;
                }
            }
            throw new NotFoundException("Resource ID #0x" + id.ToString("x"));
        }

        /// <summary>The designer's id for a reference such as "@+id/name" or "@string/name".</summary>
        internal int Id(string reference)
        {
            var key = reference.TrimStart('@', '+');
            return ids.TryGetValue(key, out var id) ? id : throw new NotFoundException("No resource id for " + reference);
        }

        /// <summary>An attribute value: a "@type/name" reference is resolved, other text is taken as written.</summary>
        internal string Text(string value) => value != null && value.StartsWith("@") ? Value(value.Substring(1)) : value;

        string Value(string key) => values.TryGetValue(key, out var value) ? value : throw new NotFoundException("Resource not found: " + key);

        /// <summary>The XML file of a layout or xml resource (file name as in the designer, any case, any extension).</summary>
        internal XElement Xml(int id, params string[] types)
        {
            var parts = Name(id, types).Split('/');
            var dir = Path.Combine(folder, "Resources", parts[0]);
            var file = Directory.Exists(dir) ? Directory.GetFiles(dir).FirstOrDefault(f => string.Equals(Path.GetFileNameWithoutExtension(f), parts[1], StringComparison.OrdinalIgnoreCase)) : null;
            return file != null ? XDocument.Load(file).Root : throw new NotFoundException("Resource file not found: " + parts[0] + "/" + parts[1]);
        }
    }
}

namespace Android.Net
{
    public class Uri : Java.Lang.Object
    {
        readonly string text;

        Uri(string text)
        {
            this.text = text;
        }

        public static Uri Parse(string uriString) => new Uri(uriString);

        public override string ToString() => text;
    }
}
