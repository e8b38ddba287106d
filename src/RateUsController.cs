/*
 * Offers the rating view after a game over, but only when all of these hold: the UI is in the
 * SelectTank state, at least one game has been played, the play count is a multiple of five and
 * the player has not rated yet. Once the player has rated, the object removes itself at Start.
 */
using UnityEngine;


public class RateUsController : MonoBehaviour
{
    [SerializeField] private RateUsView rateUsView;

    private void OnEnable()
    {
        // The handler is attached to a static event, so OnDisable removes it again to keep the
        // event from calling a disabled or destroyed object.
        GameplayEventsManager.OnGameStateChangeEvent += onGameStateChangeHandler;
    }

    private void OnDisable()
    {
        GameplayEventsManager.OnGameStateChangeEvent -= onGameStateChangeHandler;
    }

    private void onGameStateChangeHandler(GameplayState state)
    {
        switch (state)
        {
            case GameplayState.GameOver:

                if(GameData.PlayCount == 0)
                {
                    return;
                }

                if(StateManager.getCurrentState == UIState.SelectTank)
                {
                    // Example: a PlayCount of 10 shows the offer, while 12 does not.
                    if (GameData.PlayCount % 5 == 0 && !GameData.isPlayerRateUs)
                    {
                        ShowOffer();
                    }
                }

                break;
        }
    }

    void Start()
    {
        if (GameData.isPlayerRateUs)
        {
            DestroyImmediate(this.gameObject);
        }
    }

    private void ShowOffer()
    {
        rateUsView.ShowView();
    }
}
