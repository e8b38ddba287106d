/*
 * Read-only reward data from JSON: the kadoPointId string and a coin amount. Neither field has
 * SerializeField, so only Newtonsoft fills them.
 */
using System;
using Newtonsoft.Json;
using UnityEngine;

[Serializable]
public class RewardModel
{
    [JsonProperty("kadoPointId")]
    private string kadoPointId;

    [JsonProperty("coinReward")]
    private int coinReward;

    [JsonIgnore]
    public string getKadoPointId
    {
        get
        {
            return kadoPointId;
        }
    }

    [JsonIgnore]
    public int getCoinReward
    {
        get
        {
            return coinReward;
        }
    }
}
