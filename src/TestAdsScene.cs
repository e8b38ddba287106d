/*
 * Test hooks for rewarded video: TTCore.Init runs on start, then buttons cache an ad or show one
 * through TTAds or AdsManager, passing only empty or null callbacks.
 */
using Fentaza.Ads;
using UnityEngine;

public class TestAdsScene : MonoBehaviour
{
    void Start()
    {
        Fentaza.Core.TTCore.Init((arg1, arg2) =>
        {

        });
    }

    public void CacheAds()
    {
        Fentaza.Ads.TTAds.RewardedVideo.Cache(null);
    }

    public void CallAdsByPlatform()
    {
        TTAds.RewardedVideo.Show(obj => { }, () => { }, null);
    }

    public void CallAdsByAdsManager()
    {
        AdsManager.ShowVideoAds(null, null);
    }

}
