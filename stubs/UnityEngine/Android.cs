// Stand-in for the Unity engine's Android Java bridge: a small model of the device's activity and package
// manager, where only the packages a test installs have a launch intent.
using System.Collections.Generic;

namespace UnityEngine
{
    public class AndroidJavaObject : System.IDisposable
    {
        /// <summary>The apps installed on the stand-in device; none unless a test's own call adds one.</summary>
        internal static readonly HashSet<string> installedPackages = new HashSet<string>();
        readonly string className;

        public AndroidJavaObject(string className, params object[] args) { this.className = className; }

        public T Call<T>(string methodName, params object[] args)
        {
            object answer = null;
            if (methodName == "getPackageManager") answer = new AndroidJavaObject("android.content.pm.PackageManager");
            else if (methodName == "getLaunchIntentForPackage" && args.Length == 1 && installedPackages.Contains((string)args[0]))
                answer = new AndroidJavaObject("android.content.Intent");
            return answer is T ? (T)answer : default(T);
        }


        public T GetStatic<T>(string fieldName)
        {
            object answer = fieldName == "currentActivity" ? new AndroidJavaObject("android.app.Activity") : null;
            return answer is T ? (T)answer : default(T);
        }

        public void Dispose() { }

        public override string ToString() { return className; }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}
