// Stand-in for the Fentaza game-service SDK's leaderboard (Fentaza.GameService.TTLeaderboard): opens a board on a later frame.
using UnityEngine;

namespace Fentaza.GameService
{
    public static class TTLeaderboard
    {
        /// <summary>
        /// Opens the board on a later frame when the local user is signed in; otherwise the result
        /// is a failure and nothing opens.
        /// </summary>
        public static void ShowView(string leaderboardId, GameServiceDelegate<GameServiceResult> callback)
        {
            SdkCallbacks.Later(() =>
            {
                bool success = UnityEngine.Social.localUser.authenticated;
                Debug.Log("[TTLeaderboard] " + leaderboardId + (success ? " shown" : " not shown: not signed in"));
                if (callback != null)
                {
                    callback(new GameServiceResult(success));
                }
            });
        }
    }
}
