/*
 * Remote configuration record read with Newtonsoft.Json. Each field maps to a snake_case JSON key
 * and keeps its initializer as a default when that key is absent. TransferToGameData copies the
 * values into the static GameData fields and overwrites the current settings. The array fields are
 * handed over by reference, not copied.
 */
using UnityEngine;
using Newtonsoft.Json;
using System;

[System.Serializable]
public class OnlineUpdate {
    /// <summary>
    /// Private fields are still serialized because each one carries JsonProperty.
    /// </summary>
    [JsonProperty( "version" )] int version;
    [JsonProperty( "bonus_gacha_coin" )] int bonusGachaCoin = 200;
    [JsonProperty( "bonus_dropped_coin" )] int bonusDroppedCoin = 10;
    [JsonProperty( "bonus_distance_coin" )] int bonusDistanceCoin = 100;
    [JsonProperty( "revive_price" )] int RevivePrice = 100;
    [JsonProperty( "gacha_price" )] int GachaPrice = 1000;
    [JsonProperty( "loadout_price" )] int[] LoadoutPrice = new int[]{ 200, 300 };
    [JsonProperty( "score_mission" )] int[] scoreMission = new int[]{ 5000, 30000, 50000, 100000, 200000 };
    [JsonProperty( "prize_mission" )] int[] prizeMission = new int[]{ 500, 200, 200, 200, 200 };
    [JsonProperty( "enemy_bullet_score" )] int Enemy_Bullet_Score = 50;
    [JsonProperty( "enemy_weak_score" )] int Enemy_Weak_Score = 50;
    [JsonProperty( "enemy_strong_score" )] int Enemy_Strong_Score = 100;
    [JsonProperty( "enemy_jet_score" )] int Enemy_Jet_Score = 100;
    [JsonProperty( "enemy_heli_score" )] int Enemy_Heli_Score = 100;
    [JsonProperty( "enemy_turret_score" )] int Enemy_Turret_Score = 100;
    [JsonProperty( "enemy_mine_score" )] int Enemy_Mine_Score = 100;
    /// <summary>
    /// The default is read from GameData when the object is constructed. If current_tank is
    /// missing, TransferToGameData writes back the id GameData held at that moment.
    /// </summary>
    [JsonProperty( "current_tank" )] string currentTank = GameData.currentTankId;
    [JsonProperty( "tank_database" )] string currentTankDatabase = String.Empty;

    /// <summary>
    /// version is exposed only through this getter, and TransferToGameData does not copy it.
    /// </summary>
    [JsonIgnore] public int getVersion {
        get { return version; }
    }

    /// <summary>
    /// Transfer online data to game variable.
    /// </summary>
    public void TransferToGameData() {
        GameData.bonusGachaCoin = this.bonusGachaCoin;
        GameData.bonusDroppedCoin = this.bonusDroppedCoin;
        GameData.bonusDistanceCoin = this.bonusDistanceCoin;
        GameData.RevivePrice = this.RevivePrice;
        GameData.GachaPrice = this.GachaPrice;
        GameData.LoadoutPrice = this.LoadoutPrice;
        GameData.scoreMission = this.scoreMission;
        GameData.prizeMission = this.prizeMission;
        GameData.Enemy_Bullet_Score = this.Enemy_Bullet_Score;
        GameData.Enemy_Weak_Score = this.Enemy_Weak_Score;
        GameData.Enemy_Strong_Score = this.Enemy_Strong_Score;
        GameData.Enemy_Jet_Score = this.Enemy_Jet_Score;
        GameData.Enemy_Heli_Score = this.Enemy_Heli_Score;
        GameData.Enemy_Turret_Score = this.Enemy_Turret_Score;
        GameData.Enemy_Mine_Score = this.Enemy_Mine_Score;

        GameData.CurrentTankDatabase = this.currentTankDatabase;
        GameData.currentTankId = this.currentTank;
    }
}
