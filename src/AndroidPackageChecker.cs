/*
 * Checks on Android whether a package has a launch intent, using JNI calls into the current
 * activity's PackageManager.
 */
using UnityEngine;

public class AndroidPackageChecker : IPackageChecker
{     
    public bool isPackageInstalled(string packageName, string appID) {    
        AndroidJavaClass up = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject ca = up.GetStatic<AndroidJavaObject>("currentActivity");
        AndroidJavaObject packageManager = ca.Call<AndroidJavaObject>("getPackageManager");
        AndroidJavaObject launchIntent = null;
        try {
            launchIntent = packageManager.Call<AndroidJavaObject>("getLaunchIntentForPackage", packageName);
        }
        catch (System.Exception e) {
            Debug.Log("exception"+e.Message);
        }
 
        // A null intent counts as not installed, whether the call returned null or threw and was
        // logged. A package that has no launcher activity also reads as false.
        if (launchIntent == null) {
            return false;
        }
        return true;
    }
}
