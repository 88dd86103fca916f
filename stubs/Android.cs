// Stand-in for an Android device behind Unity's Java bridge (UnityEngine.AndroidJavaClass and
// AndroidJavaObject). It answers only the Java classes and members that CallBatch asks for, and only
// on Android: elsewhere there is no Java to reach, and each Java object throws as it is made.
// Settings: ANDROID_PACKAGES, the installed packages, and ANDROID_SCHEMES, the address schemes that
// installed apps open, each a comma-separated list, none unless set (see README.md).
namespace UnityEngine
{
    using System;
    using System.Collections.Generic;

    public class AndroidJavaObject : IDisposable
    {
        protected string className;
        private object value;

        public AndroidJavaObject(string className, params object[] args)
        {
            if (Application.platform != RuntimePlatform.Android)
                throw new Exception("No Java virtual machine for " + className + " on " + Application.platform);
            this.className = className;
            // Only the first argument is kept as the object's value, while Unity passes all of
            // them to the Java constructor.
            value = args.Length > 0 ? args[0] : null;
        }

        // Releases the Java object that this one holds.
        public void Dispose()
        {
        }

        private static List<AndroidJavaObject> Setting(string name, string className)
        {
            List<AndroidJavaObject> list = new List<AndroidJavaObject>();
            foreach (string item in (Environment.GetEnvironmentVariable(name) ?? "").Split(',', StringSplitOptions.RemoveEmptyEntries))
                list.Add(new AndroidJavaObject(className, item.Trim()));
            return list;
        }

        public T Call<T>(string methodName, params object[] args)
        {
            object result;
            switch (className + "." + methodName)
            {
                case "android.app.Activity.getPackageManager":
                    result = new AndroidJavaObject("android.content.pm.PackageManager");
                    break;
                case "android.content.pm.PackageManager.getInstalledApplications":
                    result = new AndroidJavaObject("java.util.List", Setting("ANDROID_PACKAGES", "android.content.pm.ApplicationInfo"));
                    break;
                case "android.content.pm.PackageManager.queryIntentActivities":
                    // Only the scheme before the first colon is matched, and the flags and the
                    // intent's action are ignored, while Android resolves the whole intent against
                    // each app's filters.
                    string scheme = ((AndroidJavaObject)args[0]).value.ToString().Split(':')[0];
                    List<AndroidJavaObject> activities = Setting("ANDROID_SCHEMES", "android.content.pm.ResolveInfo");
                    activities.RemoveAll(activity => !activity.value.Equals(scheme));
                    result = new AndroidJavaObject("java.util.List", activities);
                    break;
                case "java.util.List.size":
                    result = ((List<AndroidJavaObject>)value).Count;
                    break;
                case "java.util.List.get":
                    result = ((List<AndroidJavaObject>)value)[(int)args[0]];
                    break;
                case "android.content.Intent.setFlags":
                    result = this;
                    break;
                case "android.content.Intent.setData":
                    value = ((AndroidJavaObject)args[0]).value;
                    result = this;
                    break;
                default:
                    throw new Exception("java.lang.NoSuchMethodError: " + className + "." + methodName);
            }
            return (T)result;
        }

        public T Get<T>(string fieldName)
        {
            if (className + "." + fieldName != "android.content.pm.ApplicationInfo.packageName")
                throw new Exception("java.lang.NoSuchFieldError: " + className + "." + fieldName);
            return (T)value;
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className)
        {
        }

        public T GetStatic<T>(string fieldName)
        {
            object result;
            switch (className + "." + fieldName)
            {
                case "com.unity3d.player.UnityPlayer.currentActivity":
                    result = new AndroidJavaObject("android.app.Activity");
                    break;
                case "android.content.pm.PackageManager.GET_META_DATA":
                    result = 128;
                    break;
                case "android.content.pm.PackageManager.MATCH_DEFAULT_ONLY":
                    result = 65536;
                    break;
                case "android.content.Intent.ACTION_VIEW":
                    result = "android.intent.action.VIEW";
                    break;
                case "android.content.Intent.FLAG_ACTIVITY_NEW_TASK":
                    result = 268435456;
                    break;
                default:
                    throw new Exception("java.lang.NoSuchFieldError: " + className + "." + fieldName);
            }
            return (T)result;
        }

        public T CallStatic<T>(string methodName, params object[] args)
        {
            if (className + "." + methodName != "android.net.Uri.parse")
                throw new Exception("java.lang.NoSuchMethodError: " + className + "." + methodName);
            return (T)(object)new AndroidJavaObject("android.net.Uri", args);
        }
    }
}
