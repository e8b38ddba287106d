/*
 * A component that holds a private leaderboard id constant and defines no behaviour.
 */
using UnityEngine;

public class LeaderboardGames : MonoBehaviour {

    private const string leaderboardId = "YOUR_LEADERBOARD_ID";

}
