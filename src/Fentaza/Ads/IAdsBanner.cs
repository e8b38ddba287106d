/*
 * Callback-style banner contract: each step takes an optional handler defaulting to null, and
 * IsBannerReady reports showability.
 */
using System;
namespace Fentaza.Ads
{
    public interface IAdsBanner
    {
        bool IsBannerReady { get; }

        void InitBanner(EventHandler<AdsResult> callback = null);

        void CacheBanner(EventHandler<AdsResult> callback = null);

        void ShowBanner(EventHandler<AdsResult> callback = null);

        void DestroyBanner();
    }
}
