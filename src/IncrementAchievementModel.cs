/*
 * A counted achievement with several condition tiers. Its counter is kept in TouchTankPreferences
 * under "increment_" plus the id and is read back in the JSON constructor. Every change (add one,
 * add n, set) stores the new value and passes it to each condition's RefreshCondition. Tier lookup
 * picks the first cleared but unclaimed condition, else the first open one, else the last one.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using PelraNex.Utils;
using UnityEngine;

[Serializable]
public class IncrementAchievementModel
{
    /// <summary>
    /// Built in the constructor from the id, for example "kills" becomes "increment_kills"; every
    /// read and write of the counter uses this key.
    /// </summary>
    [SerializeField] private string ACHIEVEMENT_IDENTIFIER;

    [SerializeField]
    [JsonProperty("achievementId")]
    private string achievementId;

    /// <summary>
    /// Has no JsonProperty, so it comes from preferences, not from JSON.
    /// </summary>
    [SerializeField] 
    private int currentValue;

    [SerializeField]
    [JsonProperty("achievementTitle")]
    private string achievementTitle;
    
    [SerializeField]
    [JsonProperty("achievementDescription")]
    private string achievementDescription;
    
    [SerializeField]
    [JsonProperty("achievementTrigger")]
    private List<AchievementTriggerBase> achievementTrigger;
    
    [SerializeField]
    [JsonProperty("achievementCondition")]
    private List<IncrementAchievementCondition> achievementCondition;
    
    [JsonConstructor]
    public IncrementAchievementModel(string achievementId, string achievementTitle, string achievementDescription, List<AchievementTriggerBase> achievementTrigger, List<IncrementAchievementCondition> achievementCondition)
    {
        this.achievementId = achievementId;
        this.achievementTitle = achievementTitle;
        this.achievementDescription = achievementDescription;
        this.achievementTrigger = achievementTrigger;
        this.achievementCondition = achievementCondition;
        ACHIEVEMENT_IDENTIFIER = "increment_" + this.achievementId;
        // Read as a float and cast to int, which drops any fraction; a key that was never written
        // gives 0.
        currentValue = (int)TouchTankPreferences.instance.GetData<float>(ACHIEVEMENT_IDENTIFIER, 0);
        // Conditions are refreshed with the loaded value right away, before any increment happens.
        refreshCondition(currentValue);
    }

    public string getAchievementId
    {
        get
        {
            return achievementId;
        }
    }

    public List<AchievementTriggerBase> getAchievementTrigger
    {
        get
        {
            return achievementTrigger;
        }
    }
    
    public List<IncrementAchievementCondition> getAchievementCondition
    {
        get
        {
            return achievementCondition;
        }
    }

    public int getCurrentValue
    {
        get
        {
            return currentValue;
        }
    }

    public string getTitle
    {
        get
        {
            return achievementTitle;
        }
    }

    public string getDescription
    {
        get
        {
            return achievementDescription;
        }
    }

    public IncrementAchievementCondition GetCurrentCollect()
    {
        // Returns null when no tier is both cleared and unclaimed.
        var targetCondition = achievementCondition.Find(achieve => achieve.getIsCleared && !achieve.getIsClaim);
        
        return targetCondition;
    }

    public IncrementAchievementCondition GetNextAchievement()
    {
        // For example, with A claimed, B cleared and C open this returns B; with A and B claimed
        // it returns C; with all claimed it returns C as the last tier. It needs at least one
        // condition, because the fallback indexes Count - 1.
        var targetCondition = achievementCondition.Find(achieve => achieve.getIsCleared && !achieve.getIsClaim);

        if (targetCondition == null)
        {
            targetCondition = achievementCondition.Find(achieve => !achieve.getIsCleared && !achieve.getIsClaim);
        }

        if (targetCondition == null)
        {
            targetCondition = achievementCondition[achievementCondition.Count - 1];
        }
        
        return targetCondition;
    }
    
    /// <summary>
    /// Adds one (4 becomes 5), stores the result under the key and refreshes every tier.
    /// </summary>
    public void IncrementAchievement()
    {
        currentValue++;

        TouchTankPreferences.instance.AddData(ACHIEVEMENT_IDENTIFIER, currentValue);
        
        refreshCondition(currentValue);
    }
    
    /// <summary>
    /// Adds any amount, including a negative one; no lower bound is kept.
    /// </summary>
    public void IncrementAchievement(int value)
    {
        currentValue += value;
        
        TouchTankPreferences.instance.AddData(ACHIEVEMENT_IDENTIFIER, currentValue);
        
        refreshCondition(currentValue);
    }

    /// <summary>
    /// Overwrites the counter, so it can move down as well as up.
    /// </summary>
    public void SetValue(int value)
    {
        currentValue = value;
        
        TouchTankPreferences.instance.AddData(ACHIEVEMENT_IDENTIFIER, currentValue);
        
        refreshCondition(currentValue);
    }

    void refreshCondition(int currentValue)
    {
        for (int i = 0; i < achievementCondition.Count; i++)
        {
            achievementCondition[i].RefreshCondition(currentValue);
        }
    }
}
