/*
 * A button handler component that opens the reward wall through RewardAdapter.ShowView.
 */
using UnityEngine;

public class RewardGames : MonoBehaviour
{
    public void RewardGamesButton()
    {
        RewardAdapter.ShowView();
    }

}
