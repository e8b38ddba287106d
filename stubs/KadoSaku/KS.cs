// Stand-in for the KadoSaku rewards SDK (KadoSaku6.Api.KS): one cached incentivized reward, answers on a later frame.
using System;

namespace KadoSaku6.Api
{
    public interface IActionResult
    {
        bool IsSuccess { get; }
    }

    public interface IShowIncentivizedRewardViewResult : IActionResult
    {
    }

    internal class ActionResult : IShowIncentivizedRewardViewResult
    {
        public bool IsSuccess { get; private set; }

        public ActionResult(bool isSuccess)
        {
            IsSuccess = isSuccess;
        }
    }

    public static class KS
    {
        /// <summary>
        /// Whether a cache request finds a reward to offer.
        /// </summary>
        internal static bool cacheSucceeds = true;

        /// <summary>
        /// Whether the user completes the shown reward view and gets the reward.
        /// </summary>
        internal static bool showGivesReward = true;

        private static bool rewardReady;

        /// <summary>
        /// Raised on a later frame after each Init.
        /// </summary>
        public static event Action<IActionResult> InitCompleteCallback;

        /// <summary>
        /// True while a cached reward waits to be shown (one slot, whatever the placement).
        /// </summary>
        public static bool IsRewardReady
        {
            get { return rewardReady; }
        }

        public static void Init()
        {
            Fentaza.SdkCallbacks.Later(() =>
            {
                Action<IActionResult> handler = InitCompleteCallback;
                if (handler != null)
                {
                    handler(new ActionResult(true));
                }
            });
        }

        public static class Reward
        {
            public static void CacheReward(Action<IActionResult> callback)
            {
                Cache(callback);
            }

            public static void CacheIncentivizedReward(string placement, Action<IActionResult> callback)
            {
                Cache(callback);
            }

            /// <summary>
            /// Shows the cached reward, which uses it up; without one the result is a failure.
            /// </summary>
            public static void ShowIncentivizedReward(string placement, Action<IShowIncentivizedRewardViewResult> callback)
            {
                bool wasReady = rewardReady;
                rewardReady = false;
                Fentaza.SdkCallbacks.Later(() =>
                {
                    if (callback != null)
                    {
                        callback(new ActionResult(wasReady && showGivesReward));
                    }
                });
            }

            private static void Cache(Action<IActionResult> callback)
            {
                Fentaza.SdkCallbacks.Later(() =>
                {
                    rewardReady = rewardReady || cacheSucceeds;
                    if (callback != null)
                    {
                        callback(new ActionResult(rewardReady));
                    }
                });
            }
        }

        public static class User
        {
            internal static string userId;
            internal static string userSessionId;

            public static void UpdateUserId(string id)
            {
                userId = id;
            }

            public static void UpdateUserSessionId(string sessionId)
            {
                userSessionId = sessionId;
            }
        }
    }
}
