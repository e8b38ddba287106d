/*
 * Opens the reward wall through TTCore.ShowRewardWall, with no arguments or callback.
 */
using Fentaza.Core;

public class RewardAdapter
{
    public static void ShowView()
    {
        TTCore.ShowRewardWall();
    }
}
