using UnityEngine;

public class PackageChecker
{
    private static IPackageChecker checker;
    public static bool isPackageInstalled(string bundleID, string facebookAppID) {
        getChecker();
        return checker.isPackageInstalled(bundleID, facebookAppID);
    }

    private static void getChecker() {
        if (checker == null) {
            #if UNITY_IOS
            checker = new iOSPackageChecker();
            #elif UNITY_ANDROID
            checker = new AndroidPackageChecker();
            #else
            checker = new EditorPackageChecker();
            #endif
        }
    }
}
