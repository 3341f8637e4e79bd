// Stand-in of the Android host (Mono.Android): Java.Lang, Android.Runtime, Android.Util and the
// small namespaces the app imports, written from the app's calls.
using System;
using System.Linq;
using System.Reflection;
using Android.Content;

namespace Java.Lang
{
    public class Object
    {
        object _wrapped;

        internal static Object Wrap(object value) =>
            value as Object ?? (value == null ? null : new Object { _wrapped = value });

        public override string ToString() => _wrapped?.ToString() ?? base.ToString();
    }

    public interface ICharSequence
    {
    }

    public class RuntimeException : System.Exception
    {
        public RuntimeException(string message) : base(message)
        {
        }
    }
}

namespace Android.Util
{
    public class AndroidRuntimeException : Java.Lang.RuntimeException
    {
        public AndroidRuntimeException(string message) : base(message)
        {
        }
    }
}

namespace Android.Runtime
{
    [AttributeUsage(AttributeTargets.Assembly)]
    public sealed class ResourceDesignerAttribute : Attribute
    {
        public ResourceDesignerAttribute(string fullName)
        {
            FullName = fullName;
        }

        public string FullName { get; }
        public bool IsApplication { get; set; }
    }

    public static class ResourceIdManager
    {
        static bool _initialized;

        public static void UpdateIdValues()
        {
            if (_initialized)
                return;
            _initialized = true;
            foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                var designer = assembly.GetCustomAttribute<ResourceDesignerAttribute>();
                if (designer?.IsApplication == true)
                    assembly.GetType(designer.FullName)?.GetMethod("UpdateIdValues", BindingFlags.Public | BindingFlags.Static, Type.EmptyTypes)?.Invoke(null, null);
            }
        }
    }
}

namespace Android.Net
{
    public class ConnectivityManager : Java.Lang.Object
    {
        /// <summary>
        /// Network state here comes only from the host's Offline flag, not from the device's
        /// connections.
        /// </summary>
        public NetworkInfo ActiveNetworkInfo => Android.App.AndroidHost.Offline ? null : new NetworkInfo();
    }

    public class NetworkInfo : Java.Lang.Object
    {
        public bool IsConnected => !Android.App.AndroidHost.Offline;
    }
}

namespace Android.Accounts
{
    public class Account : Java.Lang.Object
    {
        public Account(string name, string type)
        {
            Name = name;
            Type = type;
        }

        public string Name { get; }
        public string Type { get; }
    }

    public class AccountManager : Java.Lang.Object
    {
        /// <summary>
        /// The context is ignored and each call makes a new manager.
        /// </summary>
        public static AccountManager Get(Context context) => new AccountManager();

        /// <summary>
        /// Only the "com.google" type lists accounts, which are taken from the host's
        /// GoogleAccounts; any other type gives an empty array, whereas Android returns the
        /// device's accounts of that type.
        /// </summary>
        public Account[] GetAccountsByType(string type) =>
            type == "com.google" ? Android.App.AndroidHost.GoogleAccounts.Select(name => new Account(name, type)).ToArray() : new Account[0];
    }
}

namespace Android.Content.PM
{
    [Flags]
    public enum ConfigChanges
    {
        Orientation = 128,
        ScreenSize = 1024
    }
}

namespace Android.Gms.Common
{
    public static class ConnectionResult
    {
        public const int Success = 0;
    }
}

namespace Android.Support.V4.Content
{
    public static class ContextCompat
    {
    }
}

namespace Android.Support.V4.Widget
{
    public class ViewDragHelper : Java.Lang.Object
    {
    }
}

namespace Android.Support.V7.Widget
{
    public class LinearLayoutManager : Java.Lang.Object
    {
    }
}

namespace Android.Support.Design.Widget
{
    public class Snackbar : Java.Lang.Object
    {
    }
}

namespace Android.Locations
{
    public class Location : Java.Lang.Object
    {
    }
}

namespace Android.Animation
{
    public abstract class Animator : Java.Lang.Object
    {
    }
}

namespace Android.Views.InputMethods
{
    public class InputMethodManager : Java.Lang.Object
    {
    }
}

namespace Android.Graphics
{
    public struct Color
    {
    }
}

namespace Org.Json
{
    public class JSONObject : Java.Lang.Object
    {
    }
}
