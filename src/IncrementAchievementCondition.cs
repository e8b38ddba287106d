/*
 * One threshold step of an achievement, read from JSON. Its cleared and claimed flags are kept in
 * TouchTankPreferences under keys built from the achievement id. CompareValue flips cleared when
 * the running value reaches the threshold, and DoClaim flips claimed. Each flag is written to
 * preferences as soon as it changes.
 */
using Newtonsoft.Json;
using PelraNex.Utils;
using UnityEngine;

[System.Serializable]
public class IncrementAchievementCondition {
    [SerializeField] private string ISCLEARED_IDENTIFIER;
    [SerializeField] private string ISCLAIM_IDENTIFIER;

    [SerializeField]
    [JsonProperty("achievementId")]
    string achievementId;
    public string getAchievementId {
        get {
            return achievementId;
        }
    }

    [JsonProperty("achievementCondition")]
    [SerializeField]
    int achievementCondition;
    public int getCondition {
        get {
            return achievementCondition;
        }
    }

    [JsonProperty("rewards")]
    [SerializeField]
    RewardModel rewardModel;
    public RewardModel getRewardModel {
        get {
            return rewardModel;
        }
    }

    [SerializeField]
    bool isCleared;
    public bool getIsCleared {
        get {
            return isCleared;
        }
    }

    [SerializeField]
    bool isClaim;
    public bool getIsClaim {
        get {
            return isClaim;
        }
    }

    /// <summary>
    /// Builds both preference keys from the id and reads the saved flags back, passing false as the
    /// fallback. A restarted game therefore keeps earlier clears and claims.
    /// </summary>
    [JsonConstructor]
    public IncrementAchievementCondition(string achievementId, int condition, RewardModel rewardModel)
    {
        this.achievementId = achievementId;
        this.achievementCondition = condition;
        this.rewardModel = rewardModel;

        this.ISCLAIM_IDENTIFIER = achievementId + "_isclaim";
        this.ISCLEARED_IDENTIFIER = achievementId + "_iscleared";
        this.isCleared = Singleton<TouchTankPreferences>.instance.GetData(ISCLEARED_IDENTIFIER, false);
        this.isClaim = Singleton<TouchTankPreferences>.instance.GetData(ISCLAIM_IDENTIFIER, false);
    }

    public void RefreshCondition (int currentValue)
    {
    }

    /// <summary>
    /// Returns true only on the move to cleared, so each unlock is reported once. With a threshold
    /// of 50: a value of 49 gives false; 50 sets cleared, saves it and gives true; any later call
    /// gives false. A condition already claimed also gives false.
    /// </summary>
    public bool CompareValue (int currentValue) {
        if (currentValue >= achievementCondition && isCleared == false && isClaim == false)
        {            isCleared = true;
            Singleton<TouchTankPreferences>.instance.AddData(ISCLEARED_IDENTIFIER, isCleared);
            return true;
        }

        return false;
    }

    /// <summary>
    /// Claiming saves the flag at once. The caller pays the reward.
    /// </summary>
    public void DoClaim ()
    {
        changeIsClaim(true);
    }

    void changeIsClaim (bool isClaim) {
        this.isClaim = isClaim;
        Singleton<TouchTankPreferences>.instance.AddData(ISCLAIM_IDENTIFIER, this.isClaim);
    }
}
