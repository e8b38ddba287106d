/*
 * Callback-style video contract; ShowVideo separates finishing from closing, and neither action
 * carries reward data, unlike the rewarded variant.
 */
using System;
namespace Fentaza.Ads
{
    public interface IAdsVideo
    {
        bool IsVideoReady { get; }

        void InitVideo(EventHandler<AdsResult> callback = null);

        void CacheVideo(EventHandler<AdsResult> callback = null);

        void ShowVideo(Action OnFinished, Action OnClosed, EventHandler<AdsResult> callback = null);
    }
}
