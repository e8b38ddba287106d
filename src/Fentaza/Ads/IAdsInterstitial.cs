/*
 * Callback-style interstitial contract; ShowInterstitial takes separate interaction and close
 * actions beside an optional result handler defaulting to null.
 */
using System;
namespace Fentaza.Ads
{
    public interface IAdsInterstitial
    {
        bool IsInterstitialReady { get; }

        void InitInterstitial(EventHandler<AdsResult> callback = null);

        void CacheInterstitial(EventHandler<AdsResult> callback = null);

        void ShowInterstitial(Action OnInteract, Action OnClosed, EventHandler<AdsResult> callback = null);
    }
}
