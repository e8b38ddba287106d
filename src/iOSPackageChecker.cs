/*
 * On iOS, asks a native isAppInstalled function whether a URL scheme built from appID can be
 * handled. On any other platform it returns false.
 */
using UnityEngine;
using System.Runtime.InteropServices;

public class iOSPackageChecker : IPackageChecker
{
    [DllImport("__Internal")]
    private static extern bool isAppInstalled(string appID);
    
    public bool isPackageInstalled(string packageName, string appID) {
        bool installed = false;
        string url =  appID + "://";
        Debug.Log("URL Scheme = " + url);
        if (Application.platform == RuntimePlatform.IPhonePlayer) {
            installed = isAppInstalled(url);
        }
        return installed;
    }
}
