// Stand-in for the Fentaza SDK core (Fentaza.Core.TTCore): initialisation that reports back on a later frame.
using System;

namespace Fentaza.Core
{
    public static class TTCore
    {
        /// <summary>
        /// True once an Init has reported back.
        /// </summary>
        internal static bool initialized;

        /// <summary>
        /// Whether Init reports back at all; a test may turn it off to try a start-up step that never answers.
        /// </summary>
        internal static bool answers = true;

        /// <summary>
        /// Calls back once, on a later frame, with (success, message).
        /// </summary>
        public static void Init(Action<bool, string> callback)
        {
            if (!answers)
            {
                return;
            }
            SdkCallbacks.Later(() =>
            {
                initialized = true;
                if (callback != null)
                {
                    callback(true, string.Empty);
                }
            });
        }

        /// <summary>
        /// How many times the reward wall was opened.
        /// </summary>
        internal static int rewardWallShown;

        /// <summary>
        /// Opens the reward wall (the publisher's other games with their rewards).
        /// </summary>
        public static void ShowRewardWall()
        {
            rewardWallShown++;
            UnityEngine.Debug.Log("[TTCore] reward wall");
        }
    }
}
