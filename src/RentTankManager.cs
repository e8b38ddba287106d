/*
 * Runs a free tank trial: once a day, when no rental is active, it offers a random rentable tank,
 * and accepting gives four games with it. The remaining games live in
 * GameData.currentRentedTankLives, which each game end lowers and each return to the main menu
 * checks, showing a last-chance buy offer at one and taking the tank back at zero. A value of -1
 * marks no rental. Taking a tank back locks it in the stored preferences and restores the tank
 * used before the trial.
 */
using System.Collections;
using System.Collections.Generic;
using Fentaza.Analytics;
using UnityEngine;
using UnityEngine.Events;


public class RentTankManager : MonoBehaviour
{
    [SerializeField] private RentTankView rentTankView;

    int randomTank;
    private List<TankModel> allTankModel;

    IEnumerator Start()
    {
        yield return null;

        allTankModel = TankDatabase.getAllTankForRent();


        if (isTimeToRentTank())
        {
            // LastPlay moves only when an offer is made, so the next offer needs at least one
            // whole day after this one.
            GameData.LastPlay = System.DateTime.Now;
            generateRentTank();
        }
    }

    private bool isTimeToRentTank()
    {
        // jika tank belum habis 4 kali, maka tidak bisa rent tank
        if (GameData.currentRentedTankLives > 0)
        {
            return false;
        }

        // harian
        if (AnalyticValidate.GetDiferentDate(System.DateTime.Now, GameData.LastPlay).Days > 0)
        {
            return true;
        }

        return false;

    }

	void OnEnable ()
    {
        GameplayEventsManager.OnGameStateChangeEvent += GameplayEventsManager_OnGameStateChangeEvent;
        GameplayEventsManager.OnTankChangeEvent += GameplayEventsManager_OnTankChangeEvent;

    }



    private void OnDisable()
    {
        GameplayEventsManager.OnGameStateChangeEvent -= GameplayEventsManager_OnGameStateChangeEvent;
        GameplayEventsManager.OnTankChangeEvent -= GameplayEventsManager_OnTankChangeEvent;
    }

    private void GameplayEventsManager_OnGameStateChangeEvent(GameplayState state)
    {
        if (state == GameplayState.MainMenu)
        {
            // At one life left, the buy offer is shown; at zero, the rental is taken back and the
            // tank used before it comes back.
            if (GameData.currentRentedTankLives == 1)
            {
                showRentedTank();
            }

            if (GameData.currentRentedTankLives == 0)
            {
                resetRentTank();
                GameData.currentTankId = GameData.lastTankId;
            }
        }
        else if (state == GameplayState.End)
        {
            // Example: after accepting, lives go 4, 3, 2, 1 over three games and the menu then
            // shows the buy offer; the fourth game end brings them to 0, so the next menu visit
            // takes the tank back.
            GameData.currentRentedTankLives--;
        }
    }

    private void GameplayEventsManager_OnTankChangeEvent(string tankId)
    {
        if (GameData.currentTankId == tankId)
        {
            return;
        }

        // kembalikan tank yang di rental ketika tank berubah.
        if (GameData.currentRentedTankLives > 0)
        {
            resetRentTank();

        }

    }

    void showRentedTank()
    {
        AnalyticHelper.buttonLocation = ButtonLocation.RentTankScreen;

        rentTankView.ShowIapView(findRentTank(GameData.currentRentedTankModel),
            "LAST CHANCE TO BUY",
            OnBuyButtonPressed, () =>
            {
                // Declining the offer takes the tank back at once and reloads the game scene with
                // the previous tank.
                resetRentTank();
                GameData.currentTankId = GameData.lastTankId;

                TransitionManager.instance.SceneTransition(SceneId.GameScene);
            });
    }

    void generateRentTank()
    {
        allTankModel = TankDatabase.getAllTankForRent();

        // With no rentable tanks, no offer appears.
        if (allTankModel.Count > 0)
        {
            // The integer overload excludes the upper bound, so with three rentable tanks the
            // index is 0, 1 or 2; randomTank is kept for OnAcceptRentButtonPressed.
            randomTank = Random.Range(0, allTankModel.Count);
            GameData.currentRentedTankModel = allTankModel[randomTank].getItemKey;

            rentTankView.ShowRentView(allTankModel[randomTank],
                "FREE TRIAL",
                OnAcceptRentButtonPressed);
        }
    }

    public static void resetRentTank()
    {
        // Writing false under the rented tank's key locks it again, and the shop, if one is
        // loaded, is rebuilt to show that.
        PelraNex.Utils.Singleton<TouchTankPreferences>.instance.AddData<bool>(GameData.currentRentedTankModel.GetDecrypted(), false);

        GameData.currentRentedTankModel = string.Empty;
        GameData.currentRentedTankLives = -1;
        if (FindObjectOfType<TankShopGenerator>() != null)
        {
            FindObjectOfType<TankShopGenerator>().RegenerateAllTank();
        }

    }

    private TankModel findRentTank(string itemKey)
    {
        TankModel model = new TankModel();
        // The scan keeps the last matching model, and an unmatched key yields a new empty
        // TankModel.
        for (int i = 0; i < TankDatabase.getTankModels.Count; i++)
        {
            if (TankDatabase.getTankModels[i].getItemKey == itemKey)
            {
                model = TankDatabase.getTankModels[i];
            }
        }

        return model;

    }

    public void OnAcceptRentButtonPressed()
    {
        GameData.currentRentedTankLives = 4;
        

        PelraNex.Utils.Singleton<TouchTankPreferences>.instance.AddData<bool>(GameData.currentRentedTankModel.GetDecrypted(), true);

        // The tank in use is saved so it can be restored when the rental ends; the rented tank
        // comes from the list and index set by generateRentTank.
        GameData.lastTankId = GameData.currentTankId.GetDecrypted(); //kembalikan sample tank ke aslinya
        GameData.currentTankId = allTankModel[randomTank].getTankId;

        TransitionManager.instance.SceneTransition(SceneId.GameScene);
    }

    public void OnBuyButtonPressed()
    {
        // A failed purchase only shows a notice, leaving the rental and the offer view as they
        // are.
        IapAdapter.Purchase(GameData.currentRentedTankModel.GetDecrypted(), (obj) =>
        {
            if (obj == IapProcessType.Success)
            {
                AchievementManager.NotificationView.ShowView(NotificationType.IapSuccess);
                PelraNex.Utils.Singleton<TouchTankPreferences>.instance.AddData<bool>(GameData.currentRentedTankModel.GetDecrypted(), true);
                // The bought tank is no longer on rent, so no later give-back locks it again.
                GameData.currentRentedTankLives = -1;
                PelraNex.Utils.Singleton<TouchTankPreferences>.instance.SaveData();

                rentTankView.HideView();
                rentTankView.CloseView();

            }
            else
            {
                AchievementManager.NotificationView.ShowView(NotificationType.IapFailed);

            }
        });
    }

}
