/*
 * Copies the game's persisted fields between the static GameData values and the key-value store of
 * TouchTankPreferences. Load reads each key into GameData, and Save writes the same values back
 * under the same keys. Save only fills the store; writing it to storage is left to the caller, as
 * TouchTankPreferences.SaveData does right after calling Save. The key strings pair Load with
 * Save, so renaming a key in only one of them loses that value on the next load.
 */
using PelraNex.Preferences;
using PelraNex.Utils;
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class PreferencesController
{
    /// <summary>
    /// Replaced by the singleton instance on every Load, so after a load Save writes to whatever
    /// Singleton&lt;TouchTankPreferences&gt;.instance held at that time.
    /// </summary>
    private TouchTankPreferences touchtankPreferences;

    
    public PreferencesController(TouchTankPreferences touchtankPreferences)
    {
        this.touchtankPreferences = touchtankPreferences;
    }

    public void Load()
    {
        // Load reads from the shared singleton, whichever instance was passed to the constructor.
        touchtankPreferences = Singleton<TouchTankPreferences>.instance;
        // Each read passes the current GameData value as the default, so a key that was never
        // stored leaves that field unchanged instead of resetting it.
        GameData.Score = touchtankPreferences.GetData<int>("playerScore", GameData.Score);
        GameData.HighScore = touchtankPreferences.GetData<int>("playerHighScore", GameData.HighScore);
        GameData.lastProgress = touchtankPreferences.GetData<float>("playerLastDistanceProgress", GameData.lastProgress);
        GameData.Distance = touchtankPreferences.GetData<int>("playerDistance", GameData.Distance);
        GameData.LongestDistance = touchtankPreferences.GetData<int>("playerLongestDistance", GameData.LongestDistance);
        GameData.LastSavedDistance = touchtankPreferences.GetData<int>("playerLastSavedDistance", GameData.LastSavedDistance);
        GameData.TotalDistance = touchtankPreferences.GetData<int>("playerTotalDistance", GameData.TotalDistance);
        GameData.PlayTime = touchtankPreferences.GetData<int>("playerPlayTime", GameData.PlayTime);
        GameData.TotalPlayTime = touchtankPreferences.GetData<int>("playerTotalPlayTime", GameData.TotalPlayTime);
        GameData.Coin = touchtankPreferences.GetData<int>("playerCoin", GameData.Coin);
        GameData.scoreIteration = touchtankPreferences.GetData<int>("playerDistanceIteration", GameData.scoreIteration);
        // The type argument is inferred from the default value, so this key is read as the type of
        // GameData.currentEnvironment; Save writes it as EnvironmentName.
        GameData.currentEnvironment = touchtankPreferences.GetData("playerCurrentEnvironment", GameData.currentEnvironment);
        GameData.currentTankId = touchtankPreferences.GetData<string>("playerTank", GameData.currentTankId);
        GameData.lastTankId = touchtankPreferences.GetData<string>("playerLastTank", GameData.lastTankId);
        GameData.isSpawnDestroyedTank = touchtankPreferences.GetData<bool>("playerSpawnDestroyTank", GameData.isSpawnDestroyedTank);
        GameData.LastSessionDistance = touchtankPreferences.GetData<int>("playerLastDistance", GameData.LastSessionDistance);
        // The values are read as plain string and int, and the casts turn them back into the
        // obscured types that GameData holds for the rented-tank fields.
        GameData.currentRentedTankModel = (ObscuredString)touchtankPreferences.GetData<string>("playerCurrentRentedTankModel", GameData.currentRentedTankModel);
        GameData.currentRentedTankLives = (ObscuredInt)touchtankPreferences.GetData<int>("playerCurrentRentedTankLives", GameData.currentRentedTankLives);
        GameData.isFirstPlay = touchtankPreferences.GetData<bool>("playerFirstPlay", GameData.isFirstPlay);
        GameData.FirstPlay = touchtankPreferences.GetData<System.DateTime>("playerFirstPlayDateTime", GameData.FirstPlay);
        GameData.LastPlay = touchtankPreferences.GetData<System.DateTime>("playerLastPlayDateTime", GameData.LastPlay);
        GameData.isPlayerRateUs = touchtankPreferences.GetData<bool>("playerRateUs", GameData.isPlayerRateUs);
        GameData.CurrentTankDatabase = touchtankPreferences.GetData<string>("onlineDataTank", GameData.CurrentTankDatabase);
        GameData.isTutorialDone = touchtankPreferences.GetData<bool>("playerTutorialDone", GameData.isTutorialDone);
        // Unlike the other reads, a missing language key falls back to LocalizeManager's default
        // language, not to the current GameData value.
        GameData.CurrentGameLanguage = touchtankPreferences.GetData<enumGameLanguage>("currentGameLanguage", LocalizeManager.GetDefaultLanguage());
    }

    public void Save()
    {
        // Writes in the same order and under the same keys as Load. Each call only updates the
        // in-memory store.
        touchtankPreferences.AddData<int>("playerScore", GameData.Score);
        touchtankPreferences.AddData<int>("playerHighScore", GameData.HighScore);
        touchtankPreferences.AddData<float>("playerLastDistanceProgress", GameData.lastProgress);
        touchtankPreferences.AddData<int>("playerDistance", GameData.Distance);
        touchtankPreferences.AddData<int>("playerLongestDistance", GameData.LongestDistance);
        touchtankPreferences.AddData<int>("playerLastSavedDistance", GameData.LastSavedDistance);
        touchtankPreferences.AddData<int>("playerTotalDistance", GameData.TotalDistance);
        touchtankPreferences.AddData<int>("playerPlayTime", GameData.PlayTime);
        touchtankPreferences.AddData<int>("playerTotalPlayTime", GameData.TotalPlayTime);
        touchtankPreferences.AddData<int>("playerCoin", GameData.Coin);
        touchtankPreferences.AddData<int>("playerDistanceIteration", GameData.scoreIteration);
        touchtankPreferences.AddData<EnvironmentName>("playerCurrentEnvironment", GameData.currentEnvironment);
        touchtankPreferences.AddData<string>("playerTank", GameData.currentTankId);
        touchtankPreferences.AddData<string>("playerLastTank", GameData.lastTankId);
        touchtankPreferences.AddData<bool>("playerSpawnDestroyTank", GameData.isSpawnDestroyedTank);
        touchtankPreferences.AddData<float>("playerLastDistance", GameData.LastSessionDistance);
        touchtankPreferences.AddData<string>("playerCurrentRentedTankModel", GameData.currentRentedTankModel);
        touchtankPreferences.AddData<int>("playerCurrentRentedTankLives", GameData.currentRentedTankLives);
        touchtankPreferences.AddData<bool>("playerFirstPlay", GameData.isFirstPlay);
        touchtankPreferences.AddData<System.DateTime>("playerFirstPlayDateTime", GameData.FirstPlay);
        touchtankPreferences.AddData<System.DateTime>("playerLastPlayDateTime", GameData.LastPlay);
        touchtankPreferences.AddData<bool>("playerRateUs", GameData.isPlayerRateUs);
        touchtankPreferences.AddData<string>("onlineDataTank", GameData.CurrentTankDatabase);
        touchtankPreferences.AddData<bool>("playerTutorialDone", GameData.isTutorialDone);
        touchtankPreferences.AddData<enumGameLanguage>("currentGameLanguage", GameData.CurrentGameLanguage);
        // The periodic bonus state is stored only when a PeriodicBonusSystem in the scene has started
        // a tier. Otherwise the keys keep their last stored values.
        PeriodicBonusSystem periodicBonusSystem = Object.FindObjectOfType<PeriodicBonusSystem>();
        if (periodicBonusSystem != null && periodicBonusSystem.getCurrentPeriodicModels != null)
        {
            touchtankPreferences.AddData<int>("periodicModelId", periodicBonusSystem.getCurrentPeriodicModels.getId);
            // Stores the local time of this save next to the remaining time, so that both values
            // describe the same moment.
            touchtankPreferences.AddData<System.DateTime>("periodicModelDate", System.DateTime.Now);
            touchtankPreferences.AddData<float>("periodicModelRemainingTime", periodicBonusSystem.getRemainingTime);
        }
    }
}
