/*
 * String constants in two groups: custom event names first, then parameter names. Other code
 * refers to them by constant name, so a constant can be renamed freely. Changing a value changes
 * the string that code passes on.
 */
using System;
using MiniJSON;
using Random = UnityEngine.Random;

public class AnalyticConstant {
    //Custom Event Name
    public const string CostumEventName_UserId = "userIdentifier";
    public const string CostumEventName_ClickLog = "clickLog";
    public const string CostumEventName_StartPlay = "startPlay";
    public const string CostumEventName_EndPlay = "endPlay";
    public const string CostumEventName_PowerUpPlay = "powerUpPlay";
    public const string CostumEventName_TransactionLog = "transactionLog";
    public const string CostumEventName_VideoAds = "videoAds";
    public const string CostumEventName_SocialsShare = "socialsShare";
    public const string CostumEventName_AchievementLog = "achievementLog";

    //Param Name
    public const string ParamName_Utc = "UTC";
    public const string ParamName_Logtime = "logTime";
    public const string ParamName_SessionId = "sessionID";
    public const string ParamName_SessionCount = "sessionCount";
    public const string ParamName_DayCount = "dayCount";
    public const string ParamName_EventCounter = "eventCounter";
    public const string ParamName_ButtonName = "buttonName";
    /// <summary>
    /// The value reverses the constant's word order, so match on sourceButton rather than on the
    /// name when comparing keys.
    /// </summary>
    public const string ParamName_ButtonSource = "sourceButton";
    /// <summary>
    /// The constant is spelled Environtment while its value is environment; callers must use the
    /// name as spelled.
    /// </summary>
    public const string ParamName_Environtment = "environment";
    public const string ParamName_TankUsed = "tankUsed";
    public const string ParamName_StartCoin = "startCoin";
    public const string ParamName_StartCounter = "startCounter";
    public const string ParamName_CoinGet = "coinGet";
    public const string ParamName_LoadOutUsed = "loadOutUsed";
    public const string ParamName_HighestCombo = "highestCombo";
    public const string ParamName_EnemyDestroyed = "enemyDestroyed";
    public const string ParamName_DurationTime = "durationTime";
    public const string ParamName_EndCounter = "endCounter";
    public const string ParamName_Distance = "distance";
    public const string ParamName_PowerUpGet = "powerUpGet";
    public const string ParamName_BuySource = "buySource";
    public const string ParamName_BuyType = "buyType";
    public const string ParamName_TankName = "tankName";
    /// <summary>
    /// Use the name as written; only the value string isNPU is passed on.
    /// </summary>
    public const string ParamName_IsNPU = "isNPU";
    public const string ParamName_VideoSource = "videoSource";
    public const string ParamName_VideoTimes = "videoTimes";
    public const string ParamName_ShareCount = "shareCount";
    public const string ParamName_MediaShare = "mediaShare";
    public const string ParamName_AchievementName = "achievementName";
    public const string ParamName_AchievementTier = "achievementTier";
    public const string ParamName_AchievementCount = "achievementCount";
}
