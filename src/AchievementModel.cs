/*
 * Holds one achievement as read by Newtonsoft from JSON: an id, a description, cleared and claimed
 * flags, a reward and a list of triggers. Only the cleared and claimed flags can be set from
 * outside. The trigger list is returned by reference, so callers change triggers in place.
 * CheckIsCleared works out completion from the triggers instead of reading the stored flag.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using UnityEngine;

[Serializable]
public class AchievementModel
{
    [SerializeField] 
    [JsonProperty("achievementId")] 
    private string achievementId;
    [SerializeField]
    [JsonProperty("achievementDescription")]
    private string achievementDescription;

    [SerializeField]
    [JsonProperty("isCleared")]
    private bool isCleared;
    [SerializeField]
    [JsonProperty("isClaim")]
    private bool isClaim;
    
    [SerializeField]
    [JsonProperty("isOnePlaythrough")]
    private bool isOnePlaythrough;
    
    /// <summary>
    /// Has no SerializeField, so Unity's serialisation skips it and only JSON fills it.
    /// </summary>
    [JsonProperty("rewards")]
    private RewardModel rewards;
    
    [JsonProperty("triggers")]
    [SerializeField] 
    private List<AchievementTrigger> triggers = new List<AchievementTrigger>(0);

    [JsonConstructor]
    public AchievementModel()
    {
        
    }

    [JsonIgnore]
    public string getAchievementId
    {
        get
        {
            return achievementId;
        }
    }

    [JsonIgnore]
    public string getAchievementDescription
    {
        get
        {
            return achievementDescription;
        }
    }

    [JsonIgnore]
    public List<AchievementTrigger> getTriggers
    {
        get
        {
            return triggers;
        }
    }

    [JsonIgnore]
    public bool getIsCleared
    {
        get
        {
            return isCleared;
        }

        set
        {
            isCleared = value;
        }
    }

    [JsonIgnore]
    public bool getIsClaim
    {
        get
        {
            return isClaim;
        }
        set
        {
            isClaim = value;
        }
    }
    
    [JsonIgnore]
    public bool getIsOnePlaythrough
    {
        get
        {
            return isOnePlaythrough;
        }
    }

    [JsonIgnore]
    public RewardModel getRewards
    {
        get
        {
            return rewards;
        }
    }

    public void SetIsCleared()
    {
        
    }

    /// <summary>
    /// TrueForAll on an empty list returns true, so an achievement with no triggers counts as
    /// cleared.
    /// </summary>
    public bool CheckIsCleared()
    {
        return getTriggers.TrueForAll(trigger => trigger.getIsTriggerCleared);
    }
}
