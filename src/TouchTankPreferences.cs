/*
 * Singleton front for the game's saved data. A lazily created SavingSystem holds the key-value
 * store, and a PreferencesController copies GameData into and out of it. LoadData reloads the
 * store, refreshes GameData, clears scheduled notifications and seeds first-run entries; SaveData
 * copies GameData into the store and then writes the store. The app saves and schedules
 * notifications on pause and on quit, and reloads on resume.
 */
using System;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;
using PelraNex.Preferences;
using PelraNex.Utils;
using UnityEngine;

public class TouchTankPreferences : Singleton<TouchTankPreferences>
{
    #region Private field declaration
    private const string TAG_IDENTIFIER = "EndlessTank";
    private SavingSystem _savingSystem;
    private PreferencesController _preferencesController;
    /// <summary>
    /// Created and loaded lazily so it holds the saved values on first use, even when AddData or
    /// GetData runs before Start.
    /// </summary>
    private SavingSystem savingSystem
    {
        get
        {
            if (_savingSystem == null)
            {
                _savingSystem = new SavingSystem(TAG_IDENTIFIER);
                _savingSystem.Load();
            }

            return _savingSystem;
        }
    }

    private PreferencesController preferencesController
    {
        get
        {
            if (_preferencesController == null)
            {
                // Passes this instance, although PreferencesController.Load switches to the
                // singleton instance.
                _preferencesController = new PreferencesController(this);
            }

            return _preferencesController;
        }
    }
    #endregion

    #region Unity callback

    void Start()
    {
        LoadData();
    }
    #endregion

    #region "AddData" Functions

    public void AddData<T>(string key, T value)
    {
        savingSystem.AddData<T>(key, value);
    }

    public void AddData<T, U>(string key, Dictionary<T, U> value)
    {
        savingSystem.AddData<T, U>(key, value);
    }
    #endregion

    #region "GetData" Functions

    public T GetData<T>(string key, T defaultValue)
    {
        return savingSystem.GetData<T>(key, defaultValue);
    }

    public bool IsDataExist(string key)
    {
        return savingSystem.IsDataExist(key);
    }
    public List<T> GetListData<T>(string key, List<T> defaultValue)
    {
        return savingSystem.GetListData<T>(key, defaultValue);
    }

    public Dictionary<T, U> GetData<T, U>(string key, Dictionary<T, U> defaultValue)
    {
        return savingSystem.GetData<T, U>(key, defaultValue);
    }
    #endregion

    #region "SaveData" and "LoadData" Function

    public void SaveData()
    {
        // GameData is copied into the store before the store is written, so the written data
        // includes the latest game state.
        preferencesController.Save();
        savingSystem.Save();
    }

    public void LoadData()
    {
        // Reloading before preferencesController.Load makes GameData read what storage holds now.
        savingSystem.Load();
        preferencesController.Load();

        TouchTankNotification.UnregisterNotification();

        // Seeds the entries for shop identifiers "-1" and "00" as true when they are missing, and
        // saves at once.
        if (!IsDataExist(TankConstant.GetShopIdentifier("-1")))
        {
            AddData(TankConstant.GetShopIdentifier("-1"), true);
            this.SaveData();
        }

        if (!IsDataExist(TankConstant.GetShopIdentifier("00")))
        {
            AddData(TankConstant.GetShopIdentifier("00"), true);
            this.SaveData();
        }

        // First run: records the first-play flag and time. StarterPackController measures its
        // one-day window from this time.
        if (!GameData.isFirstPlay)
        {
            GameData.isFirstPlay = true;
            GameData.FirstPlay = System.DateTime.Now;

            AddData<ObscuredBool>("playerFirstPlay", GameData.isFirstPlay);
            AddData<System.DateTime>("playerFirstPlayDateTime", GameData.FirstPlay);

            this.SaveData();
        }
    }
    #endregion

    #region Application Callback
    void OnApplicationPause(bool isPaused)
    {
        if (isPaused)
        {
            SaveData();
            registerNotification();
        }
        else
        {
            // Resuming reloads storage, which overwrites GameData with the values saved at pause.
            LoadData();
        }
    }
    void OnApplicationQuit()
    {
        SaveData();
        registerNotification();
    }

    void registerNotification()
    {
        TouchTankNotification.RegisterNotification(Singleton<TouchTankPreferences>.instance);
    }
    #endregion
}
