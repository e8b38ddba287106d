/*
 * Declares event-driven ad services: a base contract for initialization plus one sub-interface per
 * ad format, each pairing Cache and Show methods that take an ad id with matching events and a
 * cached flag. Results arrive only through events, never return values, and a handler added after
 * an event fires does not see it. Each format interface inherits onInitComplete and IsInitialized
 * from IAdsService.
 */
using System;

namespace Fentaza.Ads
{
    public interface IAdsService
    {
        event EventHandler<AdsResult> onInitComplete;

        bool IsInitialized { get; }

        void InitAds();
    }

    public interface IAdsRewardedVideoService : IAdsService
    {
        event EventHandler<AdsResult> onCachedRewardedVideo;

        event EventHandler<AdsResult> onShownRewardedVideo;

        /// <summary>
        /// Finishing delivers an AdsReward, while closing is a separate plain Action, so the two
        /// arrive as distinct notifications.
        /// </summary>
        event Action<AdsReward> onFinishedRewardedVideo;

        event Action onClosedRewardedVideo;

        bool IsRewardedVideoCached { get; }

        void CacheRewardedVideo(string adsId);

        void ShowRewardedVideo(string adsId);
    }

    public interface IAdsBannerService : IAdsService
    {
        event EventHandler<AdsResult> onCachedBanner;

        event EventHandler<AdsResult> onShownBanner;

        event Action onInteractBanner;

        bool IsBannerCached { get; }

        void CacheBanner(string adsId);

        void ShowBanner(string adsId);

        /// <summary>
        /// Banner is the only format here with a destroy call.
        /// </summary>
        void DestroyBanner(string adsId);
    }

    public interface IAdsInterstitialService : IAdsService
    {
        event EventHandler<AdsResult> onCachedInterstitial;

        event EventHandler<AdsResult> onShownInterstitial;

        event Action onClosedInterstitial;

        event Action onInteractInterstitial;

        bool IsInterstitialCached { get; }

        void CacheInterstitial(string adsId);

        void ShowInterstitial(string adsId);
    }

    public interface IAdsVideoService : IAdsService
    {
        event EventHandler<AdsResult> onCachedVideo;

        event EventHandler<AdsResult> onShownVideo;

        event Action onFinishedVideo;

        event Action onClosedVideo;

        bool IsVideoCached { get; }

        void CacheVideo(string adsId);

        void ShowVideo(string adsId);       
    }
}
