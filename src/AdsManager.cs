/*
 * Game-facing ad entry point as a singleton that forwards readiness flags and show and cache calls
 * to AdsAdapter. Start caches a rewarded video when the scene runs. After a rewarded video closes,
 * a coroutine on the singleton waits one second and caches the next one, so ShowVideoAds needs the
 * instance alive.
 */
using UnityEngine;
using System.Collections;
using System;
using DG.Tweening;

public class AdsManager : PelraNex.Utils.Singleton<AdsManager>
{
    public static bool IsVideoReady
    {
        get { return AdsAdapter.IsVideoReady; }
    }

    public static bool IsInterstitiaReady
    {
        get { return AdsAdapter.IsInterstitiaReady; }
    }

    public static bool isBannerReady
    {
        get { return AdsAdapter.IsBannerReady; }
    }

    void Start()
    {
        CacheAds(AdsType.Video);
    }
    /// <summary>
    /// Any AdsType value without a case here does nothing.
    /// </summary>
    public static void CacheAds(AdsType adsType)
    {
        switch (adsType)
        {
            case AdsType.Interstitial:
                AdsAdapter.CacheInterstitialAds();
                break;

            case AdsType.Video:
                AdsAdapter.CacheVideoAds();
                break;

            case AdsType.Banner:
                AdsAdapter.CacheBannerAds();
                break;
        }
    }

    public static void ShowVideoAds(Action onClose = null, Action<bool> onComplete = null)
    {
        AdsAdapter.ShowVideoAds(() =>
        {
            if (onClose != null)
            {
                onClose();
            }

            // A static method cannot start a coroutine, so the one-second delay runs on the
            // singleton instance.
            instance.waitForCacheVideoAds();
        }, isCompleted =>
        {
            if (onComplete != null)
            {
                onComplete(isCompleted);
            }
        });
    }

    private void waitForCacheVideoAds()
    {
        StartCoroutine(cacheVideoAds());
    }

    IEnumerator cacheVideoAds()
    {
        yield return new WaitForSeconds(1);
        AdsAdapter.CacheVideoAds();
    }

    /// <summary>
    /// The argument order differs from AdsAdapter.ShowInterstitialAds: onClose is first here but
    /// second there, so the two are swapped on the way through.
    /// </summary>
    public static void ShowInterstitialAds(Action onClose = null, Action onInteract = null)
    {
        AdsAdapter.ShowInterstitialAds(onInteract, onClose);
    }

    public static void ShowBannerAds()
    {
        AdsAdapter.ShowBannerAds();
    }

    public static void DestroyBannerAds()
    {
        AdsAdapter.DestroyBannerAds();
    }
}
