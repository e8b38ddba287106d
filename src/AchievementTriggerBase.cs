/*
 * Holds the two enums every trigger carries, a trigger kind ("triggerEnum") and a trigger type
 * ("triggerType"). Both are read-only and filled only by JSON or by Unity serialisation.
 */
using System;
using Newtonsoft.Json;
using UnityEngine;

[Serializable]
public class AchievementTriggerBase
{
    [SerializeField]
    [JsonProperty("triggerEnum")]
    private AchievementTriggerEnum achievementTrigger;

    [SerializeField] 
    [JsonProperty("triggerType")]
    private AchievementTypeEnum achievementType;

    [JsonIgnore]
    public AchievementTriggerEnum getAchievementTrigger
    {
        get
        {
            return achievementTrigger;
        }
    }

    [JsonIgnore]
    public AchievementTypeEnum getAchievementType
    {
        get
        {
            return achievementType;
        }
    }
}
