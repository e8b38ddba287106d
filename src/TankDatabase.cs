/*
 * Static catalogue of tank models loaded from the tank database path. Constructing an instance
 * replaces the shared list and the preferences, so the static queries only have data after a
 * construction. Each query first re-reads ownership from preferences by item key, then filters the
 * list: owned, not owned, by item key, gold tanks for gacha minus starter-pack items, and unowned
 * gold tanks for rent.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using PelraNex.Utils;
using PelraNex.Shop;

public class TankDatabase
{
    /// <summary>
    /// Shared by every query; it starts empty, so static calls made before construction return
    /// empty lists or a blank model.
    /// </summary>
    static List<TankModel> tankModels = new List<TankModel>();
    static TouchTankPreferences tankPreferences;

    public static List<TankModel> getTankModels
    {
        get
        {
            return tankModels;
        }
    }

    public TankDatabase(TouchTankPreferences preferences)
    {
        LoadDB<TankModel> database = new LoadDB<TankModel>(TankConstant.TANK_DATABASE_PATH);

        tankModels = database.getDBList;
        tankPreferences = preferences;
        
        checkTankIsAvailable(tankModels);
    }

    /// <summary>
    /// Keeps the models whose id appears in the filter's underscore-separated string, in list
    /// order; for example "t1_t3" keeps t1 and t3. The break adds a model at most once even if its
    /// id repeats in the string.
    /// </summary>
    public static List<TankModel> filterTankModels(List<TankModel> tankModels, TankFilter tankFilter)
    {
        List<TankModel> filteredTankModel = new List<TankModel>();

        for (int i = 0; i < tankModels.Count; i++)
        {
            var tankData = tankFilter.currentTankData.Split('_');
            
            for (int o = 0; o < tankData.Length; o++)
            {
                if (tankData[o] == tankModels[i].getTankId)
                {
                    filteredTankModel.Add(tankModels[i]);
                    break;
                }
            }
        }
        
        return filteredTankModel;
    }

    private static void checkTankIsAvailable(List<TankModel> tankModels)
    {
        string itemKey = string.Empty;
        bool isItemAvailable = false;
        
        for (int i = 0; i < tankModels.Count; i++)
        {
            itemKey = tankModels[i].getItemKey;

            // A key that was never stored reads as false, so the tank counts as not owned.
            isItemAvailable = tankPreferences.GetData(itemKey, false);
            
            tankModels[i].SetIsAvailable(isItemAvailable);
        }
    }

    public static List<TankModel> getUnlockedTank()
    {
        // Refreshes first, so a purchase saved after loading is counted.
        checkTankIsAvailable(tankModels);
        
        List<TankModel> unlockedTankModels = new List<TankModel>();

        for (int i = 0; i < tankModels.Count; i++)
        {
            if (tankModels[i].getIsAvailable)
            {
                unlockedTankModels.Add(tankModels[i]);
            }
        }

        return unlockedTankModels;
    }

    public static List<TankModel> getLockedTank()
    {
        checkTankIsAvailable(tankModels);
        
        List<TankModel> lockedTankModels = new List<TankModel>();

        for (int i = 0; i < tankModels.Count; i++)
        {
            if (!tankModels[i].getIsAvailable)
            {
                lockedTankModels.Add(tankModels[i]);
            }
        }

        return lockedTankModels;
    }

    public static TankModel findTankModel(string itemKey)
    {
        checkTankIsAvailable(tankModels);
        
        for (int i = 0; i < tankModels.Count; i++)
        {
            if (itemKey == tankModels[i].getItemKey)
            {
                return tankModels[i];
            }
        }

        // No match gives a new empty TankModel, not null.
        return new TankModel();
    }
    
    public static List<TankModel> getAllTankForGacha()
    {
        checkTankIsAvailable(tankModels);
        
        List<TankModel> gachaTank = new List<TankModel>();

        var isStarterPack = false;
        
        for (int i = 0; i < tankModels.Count; i++)
        {
            isStarterPack = false;
            
            for (int o = 0; o < StarterPackController.itemKey.Length; o++)
            {
                if (tankModels[i].getItemKey == StarterPackController.itemKey[o])
                {
                    isStarterPack = true;
                }
            }
            
            // Gacha takes gold tanks whether owned or not, but never the starter-pack items.
            if (tankModels[i].getShopType == ShopType.GOLD && !isStarterPack)
            {
                gachaTank.Add(tankModels[i]);
            }
        }

        return gachaTank;
    }
    
    public static List<TankModel> getAllTankForRent()
    {
        checkTankIsAvailable(tankModels);
        
        List<TankModel> rentableTank = new List<TankModel>();

        for (int i = 0; i < tankModels.Count; i++)
        {
            // Rent takes only gold tanks the player does not own.
            if (tankModels[i].getShopType == ShopType.GOLD
                && 
                !tankModels[i].getIsAvailable)
            {
                rentableTank.Add(tankModels[i]);
            }
        }

        return rentableTank;
    }
}
