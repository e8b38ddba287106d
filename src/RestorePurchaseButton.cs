/*
 * Restores store purchases on tap. It shows a progress notice, asks the IAP adapter to restore,
 * then reports success or failure. Any item keys returned are marked owned in preferences whatever
 * the outcome, the preferences are saved once, and the tank shop is rebuilt so the unlocks show.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class RestorePurchaseButton : MonoBehaviour
{
    [SerializeField]
    private TankShopGenerator tankShopGenerator;

    public void RestoreButtonClick()
    {
        AchievementManager.NotificationView.ShowView(NotificationType.Process);

        IapAdapter.RestorePurchase(obj =>
        {
            if (obj.getIapProcessType == IapProcessType.Success)
            {
                AchievementManager.NotificationView.ShowView(NotificationType.RestoreSuccess);
            }
            else
            {
                AchievementManager.NotificationView.ShowView(NotificationType.RestoreFailed);
            }

            if (obj.getItemKeys.Count > 0)
            {
                restoreItem(obj.getItemKeys);
            }   
        });
    }

    void restoreItem(List<string> itemKeys)
    {
        for (int i = 0; i < itemKeys.Count; i++)
        {
            saveBackItem(itemKeys[i]);
        }
        
        // Saved once after all keys have been added, not once per key.
        TouchTankPreferences.instance.SaveData();
        
        tankShopGenerator.RegenerateAllTank();
    }

    void saveBackItem(string itemKey)
    {
        TouchTankPreferences.instance.AddData(itemKey, true);
        
        // The starter pack key also unlocks the three items that StarterPackController lists at
        // indices 0 to 2.
        if (itemKey == "com.fentaza.touchtankgame.starterpack")
        {
            TouchTankPreferences.instance.AddData(StarterPackController.itemKey[0], true);
            TouchTankPreferences.instance.AddData(StarterPackController.itemKey[1], true);
            TouchTankPreferences.instance.AddData(StarterPackController.itemKey[2], true);
        }
    }
}
