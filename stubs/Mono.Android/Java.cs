// Stand-in for Mono.Android (Xamarin.Android): the Java side and JNI. Covers Java.Lang.Object (with its
// handle and the implicit conversion the app uses), Java.Lang.Integer, Java.IO.File, Java.Interop.Export,
// and Android.Runtime's Register attribute, JNIEnv/JValue (Java class names resolve to the C# classes
// registered under them, through a handle table kept by the device) and ResourceIdManager.
using System;
using System.Linq;
using System.Reflection;
using Android.App;
using Android.Runtime;

namespace Java.Lang
{
    public class Object : IJavaObject
    {
        IntPtr handle;
        readonly object value;

        public Object() { }

        public Object(IntPtr handle, JniHandleOwnership transfer)
        {
            this.handle = handle;
        }

        Object(object value)
        {
            this.value = value;
        }

        public IntPtr Handle => handle != IntPtr.Zero ? handle : (handle = Device.Current.NewHandle(this));

        internal void SetHandle(IntPtr handle) => this.handle = handle;

        /// <summary>The object this one stands for: a bare Java.Lang.Object made from a handle is the object behind it.</summary>
        internal object Peer => GetType() == typeof(Object) && value == null && handle != IntPtr.Zero ? Device.Current.FromHandle(handle) : this;

        public static implicit operator Object(bool value) => new Object(value);

        public override string ToString() => value is bool b ? (b ? "true" : "false") : base.ToString();
    }

    public sealed class Integer : Object
    {
        public static int ParseInt(string @string) => int.Parse(@string, System.Globalization.CultureInfo.InvariantCulture);
    }
}

namespace Java.IO
{
    public class File : Java.Lang.Object
    {
        public File(string path)
        {
            AbsolutePath = path;
        }

        public string AbsolutePath { get; }

        public override string ToString() => AbsolutePath;
    }
}

namespace Java.Interop
{
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Constructor)]
    public sealed class ExportAttribute : Attribute
    {
        public ExportAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; }
    }
}

namespace Android.Runtime
{
    public interface IJavaObject
    {
        IntPtr Handle { get; }
    }

    public enum JniHandleOwnership
    {
        TransferLocalRef = 1,
    }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface | AttributeTargets.Method | AttributeTargets.Constructor | AttributeTargets.Property | AttributeTargets.Field)]
    public sealed class RegisterAttribute : Attribute
    {
        public RegisterAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; }
    }

    public struct JValue
    {
        internal readonly object Value;

        public JValue(IJavaObject value)
        {
            Value = value;
        }
    }

    public static class JNIEnv
    {
        public static IntPtr FindClass(string classname)
        {
            foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies().Where(a => !a.IsDynamic))
            {
                Type[] types;
                try { types = assembly.GetTypes(); }
                catch (ReflectionTypeLoadException e) { types = e.Types.Where(t => t != null).ToArray(); }
                var type = types.FirstOrDefault(t => t.GetCustomAttribute<RegisterAttribute>(false)?.Name == classname);
                if (type != null)
                {
                    return Device.Current.NewHandle(type);
                }
            }
            throw new TypeLoadException("java.lang.NoClassDefFoundError: " + classname);
        }

        public static IntPtr GetMethodID(IntPtr kls, string name, string signature)
        {
            var type = (Type)Device.Current.FromHandle(kls);
            MethodBase method = name == "<init>"
                ? type.GetConstructor(Type.EmptyTypes)
                : type.GetMethods().FirstOrDefault(m => (m.GetCustomAttribute<Java.Interop.ExportAttribute>()?.Name ?? m.Name) == name);
            if (method == null)
            {
                throw new MissingMethodException("java.lang.NoSuchMethodError: " + name + signature);
            }
            return Device.Current.NewHandle(method);
        }

        public static IntPtr NewObject(IntPtr jclass, IntPtr jmethod, params JValue[] parms)
        {
            var instance = ((ConstructorInfo)Device.Current.FromHandle(jmethod)).Invoke(parms.Select(p => p.Value).ToArray());
            var handle = Device.Current.NewHandle(instance);
            (instance as Java.Lang.Object)?.SetHandle(handle);
            return handle;
        }

        public static void CallVoidMethod(IntPtr jobject, IntPtr jmethod, params JValue[] parms)
        {
            ((MethodInfo)Device.Current.FromHandle(jmethod)).Invoke(Device.Current.FromHandle(jobject), parms.Select(p => p.Value).ToArray());
        }
    }

    /// <summary>Called by the app's Resource designer; ids are read by reflection when needed (see Android.Content.Res.Resources).</summary>
    public static class ResourceIdManager
    {
        public static void UpdateIdValues() { }
    }
}
