// Stand-in for the KadoSaku rewards SDK (KadoSaku6.Api.KS): one cached incentivized reward and the user's points, answers on a later frame.
using System;
using System.Collections.Generic;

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
            /// <summary>
            /// The points one given reward adds to the user's points under its placement.
            /// </summary>
            internal static int rewardPoints = 10;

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
                    bool given = wasReady && showGivesReward;
                    if (given)
                    {
                        User.AddPoints(placement, rewardPoints);
                    }
                    UnityEngine.Debug.Log("[KS] " + placement + (given ? " reward given" : " reward not given"));
                    if (callback != null)
                    {
                        callback(new ActionResult(given));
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
            /// <summary>
            /// The user's KadoSaku points, by the placement or achievement id that earned them.
            /// </summary>
            internal static Dictionary<string, int> points = new Dictionary<string, int>();

            public static int TotalPoint
            {
                get
                {
                    int total = 0;
                    foreach (int p in points.Values)
                    {
                        total += p;
                    }
                    return total;
                }
            }

            public static int GetPoint(string id)
            {
                int p;
                return points.TryGetValue(id, out p) ? p : 0;
            }

            internal static void AddPoints(string id, int amount)
            {
                points[id] = GetPoint(id) + amount;
            }

            public static void UpdateUserId(string id)
            {
            }

            public static void UpdateUserSessionId(string sessionId)
            {
            }
        }
    }
}
