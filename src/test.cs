/*
 * Runs the platform package check once at start and shows in a UI text whether the app is
 * installed.
 */
using UnityEngine;
using UnityEngine.UI;

public class test : MonoBehaviour
{
    public bool Val = false;
    public Text DisplayText;
    // Start is called before the first frame update
    void Start()
    {
        string androidPackageID = "com.fentaza.dagelancermat";
        string iOSPackageID = "YOUR_FACEBOOK_APP_ID";
        // The Android checker uses the first string as the package id, and the iOS checker builds
        // its URL scheme from the second.
        Val = PackageChecker.isPackageInstalled(androidPackageID, iOSPackageID);

        DisplayText.text = Val ? "Dagelan Cermat is installed" : "Dagelan Cermat in not installed";
    }
}
