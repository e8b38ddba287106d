/*
 * Forwards a leaderboard id to TTLeaderboard.ShowView, passing null as its second argument.
 */
using Fentaza.Core;

public class LeaderboardAdapter
{
    public static void ShowView(string id)
    {
        Fentaza.GameService.TTLeaderboard.ShowView(id, null);
    }
}
