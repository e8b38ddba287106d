/*
 * Adds a target value, a running current value and a cleared flag, all loaded from JSON, to the
 * base trigger kind and type. The values are untyped objects, so callers convert them to numbers.
 * Reset clears the flag and sets the current value back to the string "0".
 */
using System;
using Newtonsoft.Json;
using UnityEngine;

[Serializable]
public class AchievementTrigger : AchievementTriggerBase
{
    [SerializeField]
    [JsonProperty("triggerValue")]
    private object achievementValue;

    [SerializeField]
    [JsonProperty("isTriggerCleared")]
    private bool isTriggerCleared;

    [SerializeField] 
    [JsonProperty("currentValue")]
    private object achievementCurrentValue = "0";

    [JsonIgnore]
    public object getAchievementValue
    {
        get
        {
            return achievementValue;
        }
    }

    [JsonIgnore]
    public object getAchievementCurrentValue
    {
        get
        {
            return achievementCurrentValue;
        }

        set
        {
            achievementCurrentValue = value;
        }
    }

    [JsonIgnore]
    public bool getIsTriggerCleared
    {
        get
        {
            return isTriggerCleared;
        }

        set
        {
            isTriggerCleared = value;
        }
    }

    public void Reset()
    {
        getIsTriggerCleared = false;
        
        getAchievementCurrentValue = "0";
    }
}
