/*
 * Reports whether any of three listed packages is installed on the Android device, or whether some
 * installed app can open a custom check URI, by calling PackageManager through Unity's Java
 * bridge. It only works on Android, where UnityPlayer.currentActivity exists.
 */
using UnityEngine;

public class AppTurbo : MonoBehaviour {

    private bool isAppTurboUnlockable()
    {
        // These names are lowercased, as are the installed package names below, so the match
        // ignores case.
        string[] AppTurboAppList = {"com.appturbo.appturboCA2015".ToLower(), "com.appturbo.appoftheday2015".ToLower(), "com.appturbo.appofthenight".ToLower()};

        AndroidJavaClass PackageManager = new AndroidJavaClass("android.content.pm.PackageManager");
        AndroidJavaClass UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject currentActivity = UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity");

        int PackageManagerGetMetaData = PackageManager.GetStatic<int>("GET_META_DATA");

        AndroidJavaObject packageManager = currentActivity.Call<AndroidJavaObject>("getPackageManager");
        // Lists every installed application; each entry is an ApplicationInfo whose packageName
        // field is read in the loop.
        AndroidJavaObject installedApps = packageManager.Call<AndroidJavaObject>("getInstalledApplications", PackageManagerGetMetaData);

        int numInstalledApps = installedApps.Call<int>("size");
        string curPackageName = null;

        // Returns true at the first matching package; the finally block still disposes that entry
        // before the method returns.
        for (int i = 0; i < numInstalledApps; i++)
        {
            AndroidJavaObject curPackage = installedApps.Call<AndroidJavaObject>("get", i);
            // A package whose name cannot be read is logged and skipped rather than ending the
            // scan.
            try
            {
                curPackageName = curPackage.Get<string>("packageName").ToLower();
                foreach (string appTurboApp in AppTurboAppList)
                {
                    if (curPackageName.Equals(appTurboApp))
                    {
                        return true;
                    }
                }
            }
            catch
            {
                Debug.Log("Skipping package with index: " + i);
            }
            finally
            {
                curPackage.Dispose();
            }

        }

        //check for resole
        AndroidJavaClass Uri = new AndroidJavaClass("android.net.Uri");
        AndroidJavaClass Intent = new AndroidJavaClass("android.content.Intent");
        string intentviewstr = Intent.GetStatic<string>("ACTION_VIEW");

        int IntentFlagActivityNewTask = Intent.GetStatic<int>("FLAG_ACTIVITY_NEW_TASK");
        int PackageManagerMatchDefaultOnly = PackageManager.GetStatic<int>("MATCH_DEFAULT_ONLY");


        // Fallback used only when no listed package is installed: an ACTION_VIEW intent for the
        // check URI.
        AndroidJavaObject curIntent = new AndroidJavaObject("android.content.Intent", intentviewstr);
        curIntent.Call<AndroidJavaObject>("setFlags", IntentFlagActivityNewTask);
        curIntent.Call<AndroidJavaObject>("setData", Uri.CallStatic<AndroidJavaObject>("parse", "appturbo://check"));
        AndroidJavaObject resolvedActivities = packageManager.Call<AndroidJavaObject>("queryIntentActivities", curIntent, PackageManagerMatchDefaultOnly);


        // Any activity that resolves the intent counts as a match; MATCH_DEFAULT_ONLY limits the
        // results to activities that accept the default category.
        return resolvedActivities.Call<int>("size") > 0;
    }
}
