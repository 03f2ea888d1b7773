// Stand-in for Mono.Android (Xamarin.Android): the Java side and JNI. Covers Java.Lang.Object (made from a
// JNI handle, and the implicit conversion from bool the app uses), Java.Lang.Integer, Java.IO.File,
// Java.Interop.Export, and Android.Runtime's Register attribute, JNIEnv/JValue (Java class names resolve to
// the C# classes registered under them, through a handle table kept by the device) and ResourceIdManager.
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

        public Object() { }

        public Object(IntPtr handle, JniHandleOwnership transfer)
        {
            this.handle = handle;
        }

        internal void SetHandle(IntPtr handle) => this.handle = handle;

        /// <summary>The object this one stands for: a bare Java.Lang.Object made from a handle is the object behind it.</summary>
        internal object Peer => GetType() == typeof(Object) && handle != IntPtr.Zero ? Device.Current.FromHandle(handle) : this;

        /// <summary>The app's background tasks return true; nothing reads the value back.</summary>
        public static implicit operator Object(bool value) => new Object();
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
        readonly string path;

        public File(string path)
        {
            this.path = path;
        }

        public override string ToString() => path;
    }
}

namespace Java.Interop
{
    [AttributeUsage(AttributeTargets.Method)]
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
    }

    public enum JniHandleOwnership
    {
        TransferLocalRef = 1,
    }

    [AttributeUsage(AttributeTargets.Class)]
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
