// Stand-in for the Fentaza game-service SDK's achievement service (Fentaza.GameService.TTGameService): sign-in and achievement calls answer on a later frame.
using System;

namespace Fentaza.GameService
{
    public static class TTGameService
    {
        public static class Achievement
        {
            /// <summary>
            /// Whether the service answers with success; a test may turn it off for the failed outcome.
            /// </summary>
            internal static bool succeeds = true;

            /// <summary>
            /// Whether TriggerAchievement reports back at all; a test may turn it off to try a trigger that times out.
            /// </summary>
            internal static bool answers = true;

            private static bool authenticated;

            public static bool IsAuthenticated
            {
                get { return authenticated; }
            }

            public static void Authenticate(Action<bool> onAuthenticated)
            {
                SdkCallbacks.Later(() =>
                {
                    authenticated = succeeds;
                    if (onAuthenticated != null)
                    {
                        onAuthenticated(succeeds);
                    }
                });
            }

            /// <summary>
            /// Reports the achievement list as loaded (or not).
            /// </summary>
            public static void LoadAchievements(Action<bool> onLoaded)
            {
                SdkCallbacks.Later(() =>
                {
                    if (onLoaded != null)
                    {
                        onLoaded(succeeds);
                    }
                });
            }

            public static void TriggerAchievement(string achievementId, GameServiceDelegate<AchievementResult> callback)
            {
                if (!answers)
                {
                    return;
                }
                SdkCallbacks.Later(() =>
                {
                    if (callback != null)
                    {
                        callback(new Result(succeeds));
                    }
                });
            }

            private class Result : AchievementResult
            {
                public Result(bool isSuccess)
                {
                    IsSuccess = isSuccess;
                    Error = isSuccess ? null : new Exception("achievement service failed");
                }
            }
        }
    }
}
