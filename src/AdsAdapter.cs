/*
 * Thin static wrapper over the ads SDK's rewarded video, interstitial and banner APIs, exposing
 * readiness flags, cache calls and show calls with optional callbacks. Interstitials recache
 * themselves on dismiss. Rewarded video does not; AdsManager recaches it after close.
 */
using System;
using UnityEngine;

public class AdsAdapter
{
    /// <summary>
    /// DestroyBannerAds sets this and ShowBannerAds clears it. If a destroy arrives while a shown
    /// banner is still loading, the show callback sees true on success and destroys the banner
    /// again.
    /// </summary>
    private static bool isDestroyedBanner = false;
    
    public static bool IsVideoReady
    {
        get { return Fentaza.Ads.TTAds.RewardedVideo.IsRewardedVideoReady; }
    }

    public static bool IsInterstitiaReady
    {
        get { return Fentaza.Ads.TTAds.Interstitial.IsInterstitialReady; }
    }

    public static bool IsBannerReady
    {
        get { return Fentaza.Ads.TTAds.Banner.IsBannerReady; }
    }

    
    public static void CacheVideoAds()
    {
        Fentaza.Ads.TTAds.RewardedVideo.Cache(null);
    }

    public static void CacheInterstitialAds()
    {
        Fentaza.Ads.TTAds.Interstitial.Cache(null);
    }

    public static void CacheBannerAds()
    {
        Fentaza.Ads.TTAds.Banner.Cache(null);
    }

    public static void ShowVideoAds(Action onClose = null, Action<bool> onComplete = null)
    {
        Action OnDismissAction = () =>
        {
            if (onClose != null)
            {
                onClose();
            }
        };
        // onComplete is called only from the reward callback and always with true. A video closed
        // without a reward produces only onClose.
        Fentaza.Ads.TTAds.RewardedVideo.Show(reward =>
        {
            if (onComplete != null)
            {
                onComplete(true);
            }
        }, OnDismissAction, null);
    }

    public static void ShowInterstitialAds(Action onInteract = null, Action onClosed = null)
    {
        Action OnDismissAction = () =>
        {
            if (onClosed != null)
            {
                onClosed();
            }
            // Recaching right after close readies the next interstitial without the caller asking.
            CacheInterstitialAds();
        };
        
        Fentaza.Ads.TTAds.Interstitial.Show(onInteract, OnDismissAction, null);
    }

    public static void DestroyBannerAds()
    {
        isDestroyedBanner = true;
        Fentaza.Ads.TTAds.Banner.Destroy();
    }

    public static void ShowBannerAds()
    {
        isDestroyedBanner = false;
        
        Fentaza.Ads.TTAds.Banner.Show((sender, e) =>
        {
            if (e.IsSuccess && isDestroyedBanner)
            {
                DestroyBannerAds();
            }
        });
    }
}
