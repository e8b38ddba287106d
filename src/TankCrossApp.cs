using System;
using Newtonsoft.Json;
using UnityEngine;

[Serializable]
public class TankCrossApp
{
    [SerializeField]
    [JsonProperty("packageIOS")]
    private string packageIOS;

    [SerializeField]
    [JsonProperty("packageAndroid")]
    private string packageAndroid;

    [SerializeField]
    [JsonProperty("urlIOS")]
    private string urlIOS;

    [SerializeField]
    [JsonProperty("urlAndroid")]
    private string urlAndroid;

    [SerializeField]
    [JsonProperty("facebookAppId")]
    private string facebookAppId;

    [SerializeField]
    [JsonProperty("description")]
    private string description;

    public string getUrl
    {
        get
        {
            string url = "https://www.google.com";

            #if UNITY_IOS
            
            url = urlIOS;
            #else
            
            url = urlAndroid;
            
            #endif
            
            return decodeUrl(url);
        }
    }

    string decodeUrl(string rawUrl)
    {
        return Uri.UnescapeDataString(rawUrl);
    }

    public string getPackageName
    {
        get
        {
            string packageName = string.Empty;

            #if  UNITY_IOS
            
            packageName = packageIOS;
            #else
            
            packageName = packageAndroid;
            
            #endif
            
            return packageName;

        }
    }

    public string getFacebookAppId
    {
        get
        {
            return facebookAppId;
        }
    }

    public string getDescription
    {
        get
        {
            return description;
        }
    }

    public bool IsPackageInstalled()
    {
        #if UNITY_ANDROID
        if (PackageChecker.isPackageInstalled(getPackageName, "fb" + getFacebookAppId))
        {
            return true;
        }
        #endif
        
        return false;
    }
    
    public void doActionCrossPromote()
    {
        Application.OpenURL(getUrl);
    }
}
