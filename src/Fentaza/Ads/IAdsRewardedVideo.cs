/*
 * Callback-style rewarded-video contract; unlike the other formats, Init and Cache require a
 * handler, and the reward arrives through OnFinished.
 */
using System;
namespace Fentaza.Ads
{
    public interface IAdsRewardedVideo
    {
        bool IsRewardedVideoReady { get;}

        void InitRewardedVideo(EventHandler<AdsResult> callback);

        void CacheRewardedVideo(EventHandler<AdsResult> callback);

        void ShowRewardedVideo(Action<AdsReward> OnFinished, Action OnClosed, EventHandler<AdsResult> callback = null);
    }
}
