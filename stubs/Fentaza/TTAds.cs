// Stand-in for the Fentaza ads SDK (Fentaza.Ads.TTAds): sandbox ads whose answers come from the Sandbox states.
using System;
using Fentaza.Ads.Sandbox;
using UnityEngine;

namespace Fentaza.Ads
{
    public class AdsResult : EventArgs
    {
        public bool IsSuccess { get; private set; }

        public AdsResult(bool isSuccess)
        {
            IsSuccess = isSuccess;
        }
    }

    public class AdsReward
    {
    }

    public static class TTAds
    {
        /// <summary>
        /// On a later frame: whether the cache succeeds (by the ad kind's cache state at that time),
        /// handed to cached and reported.
        /// </summary>
        private static void CacheLater(EventHandler<AdsResult> callback, Func<CacheResultState> state, Action<bool> cached)
        {
            SdkCallbacks.Later(() =>
            {
                bool success = state() == CacheResultState.Success;
                cached(success);
                Report(callback, success);
            });
        }

        private static void Report(EventHandler<AdsResult> callback, bool success)
        {
            if (callback != null)
            {
                callback(null, new AdsResult(success));
            }
        }

        public static class RewardedVideo
        {
            internal static CacheResultState cacheState = CacheResultState.Success;
            internal static VideoEndState endState = VideoEndState.FinishedAndClosed;

            private static bool ready;

            public static bool IsRewardedVideoReady
            {
                get { return ready; }
            }

            /// <summary>
            /// The video is ready from the next frame on, unless the cache state says it fails.
            /// </summary>
            public static void Cache(EventHandler<AdsResult> callback)
            {
                CacheLater(callback, () => cacheState, success => ready = ready || success);
            }

            /// <summary>
            /// Plays the ready video: on a later frame the shown result, then onFinished (if the
            /// viewer watched to the end), then onClosed. Without a ready video only the failed
            /// result comes back.
            /// </summary>
            public static void Show(Action<AdsReward> onFinished, Action onClosed, EventHandler<AdsResult> callback)
            {
                bool wasReady = ready;
                ready = false;
                VideoEndState end = endState;
                SdkCallbacks.Later(() =>
                {
                    Report(callback, wasReady);
                    Debug.Log("[TTAds] rewarded video " + (wasReady ? end.ToString() : "not ready"));
                    if (!wasReady)
                    {
                        return;
                    }
                    if (end == VideoEndState.FinishedAndClosed && onFinished != null)
                    {
                        onFinished(new AdsReward());
                    }
                    if (onClosed != null)
                    {
                        onClosed();
                    }
                });
            }
        }

        public static class Interstitial
        {
            internal static CacheResultState cacheState = CacheResultState.Success;

            private static bool ready;

            public static bool IsInterstitialReady
            {
                get { return ready; }
            }

            public static void Cache(EventHandler<AdsResult> callback)
            {
                CacheLater(callback, () => cacheState, success => ready = ready || success);
            }

            /// <summary>
            /// Shows the ready ad and closes it on a later frame; the viewer never taps it, so
            /// onInteract is not called.
            /// </summary>
            public static void Show(Action onInteract, Action onClosed, EventHandler<AdsResult> callback)
            {
                bool wasReady = ready;
                ready = false;
                SdkCallbacks.Later(() =>
                {
                    Report(callback, wasReady);
                    Debug.Log("[TTAds] interstitial " + (wasReady ? "closed" : "not ready"));
                    if (wasReady && onClosed != null)
                    {
                        onClosed();
                    }
                });
            }
        }

        public static class Banner
        {
            internal static CacheResultState cacheState = CacheResultState.Success;

            private static bool ready;

            public static bool IsBannerReady
            {
                get { return ready; }
            }

            public static void Cache(EventHandler<AdsResult> callback)
            {
                CacheLater(callback, () => cacheState, success => ready = ready || success);
            }

            /// <summary>
            /// Loads (if needed) and shows the banner; the result comes on a later frame.
            /// </summary>
            public static void Show(EventHandler<AdsResult> callback)
            {
                SdkCallbacks.Later(() =>
                {
                    bool success = ready || cacheState == CacheResultState.Success;
                    ready = success;
                    Debug.Log("[TTAds] banner " + (success ? "shown" : "failed"));
                    Report(callback, success);
                });
            }

            public static void Destroy()
            {
                ready = false;
                Debug.Log("[TTAds] banner destroyed");
            }
        }
    }
}
