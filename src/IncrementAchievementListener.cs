/*
 * Turns gameplay events into achievement progress. AddListener subscribes five handlers to
 * GameplayEventsManager, and each maps its event to an AchievementTriggerEnum. triggerAchievement
 * then finds every model listing that trigger, increments it and tests each of its conditions. For
 * every condition newly cleared, it raises the appear event and reports the unlock to analytics,
 * then it raises a refresh. The owner must call RemoveListener to undo the static subscriptions,
 * or the handlers stay attached after the owner is gone.
 */
using System.Collections.Generic;
using PelraNex.Utils;
using UnityEngine;

public class IncrementAchievementListener
{
    [SerializeField]
    private List<IncrementAchievementModel> incrementAchievementList;

    /// <summary>
    /// Counts PLAY once per round. It is set on the first Play state and cleared only on MainMenu,
    /// so further Play states before the next menu add nothing.
    /// </summary>
    private bool isPlaying = false;


    public IncrementAchievementListener(List<IncrementAchievementModel> incrementAchievementList)
    {
        this.incrementAchievementList = incrementAchievementList;
    }

    public void AddListener()
    {
        GameplayEventsManager.OnEnemyDestroyedEvent += onKillEnemyHandler;
        GameplayEventsManager.OnGameStateChangeEvent += onGameStateChangeHandler;
        GameplayEventsManager.OnCoinChangeEvent += onCoinChangeHandler;
        GameplayEventsManager.OnGachaStateChangeEvent += onGachaShateChangeHandler;
        GameplayEventsManager.OnUnlockedTankEvent += onUnlockedTankHandler;
    }

    public void RemoveListener()
    {
        GameplayEventsManager.OnEnemyDestroyedEvent -= onKillEnemyHandler;
        GameplayEventsManager.OnGameStateChangeEvent -= onGameStateChangeHandler;
        GameplayEventsManager.OnCoinChangeEvent -= onCoinChangeHandler;
        GameplayEventsManager.OnGachaStateChangeEvent -= onGachaShateChangeHandler;
        GameplayEventsManager.OnUnlockedTankEvent -= onUnlockedTankHandler;
    }

    /// <summary>
    /// Counts only tanks that were already collected.
    /// </summary>
    void onUnlockedTankHandler(string tankId, bool isCollect)
    {
        if (isCollect)
            triggerAchievement(AchievementTriggerEnum.GET_RANDOM_TANK_ALREADY_HAVE);
    }

    void onGachaShateChangeHandler(GachaState gachaState)
    {
        // Each gacha reveal reaching ShowPrize counts one GET_RANDOM_TANK.
        if (gachaState == GachaState.ShowPrize)
        {
            triggerAchievement(AchievementTriggerEnum.GET_RANDOM_TANK);
        }
    }

    void onGameStateChangeHandler (GameplayState state) {
        switch (state)
        {
            case GameplayState.Play:
            if (isPlaying == true) return;
            isPlaying = true;
            triggerAchievement(AchievementTriggerEnum.PLAY);
        break;

            case GameplayState.MainMenu:
            isPlaying = false;
        break;
        
            // The round's GameData.Distance is added as one amount rather than counted as one
            // step.
            case GameplayState.End:
            // Distance is added once, at the end of a round.
            triggerAchievement(AchievementTriggerEnum.DISTANCE, GameData.Distance);
            break;

            default:
            break;
        }
    }

    /// <summary>
    /// Each kill adds to one type-specific trigger and also to the general KILL trigger. A Heli
    /// kill, for example, advances both KILL_HELICOPTER and KILL models. Types not listed count as
    /// tank kills. The destroyed object must have Enemy_Health on itself or a child.
    /// </summary>
    void onKillEnemyHandler (Transform enemyTransform)
    {
        var enemyType = enemyTransform.GetComponentInChildren<Enemy_Health>().enemyType;            
        switch (enemyType)
        {
            case EnemyType.Heli:
                triggerAchievement(AchievementTriggerEnum.KILL_HELICOPTER);
                break;

            case EnemyType.Jet:
                triggerAchievement(AchievementTriggerEnum.KILL_PLANE);
                break;

            case EnemyType.Mine:
                triggerAchievement(AchievementTriggerEnum.KILL_LAND_MINE);
                break;

            case EnemyType.Turret:
                triggerAchievement(AchievementTriggerEnum.KILL_TURRET);
                break;

            default :
                triggerAchievement(AchievementTriggerEnum.KILL_TANK);
                break;
        }
        triggerAchievement(AchievementTriggerEnum.KILL);
    }

    void onGetTankHandler(PelraNex.Shop.IShopModel shopModel)
    {
        if(Singleton<TouchTankPreferences>.instance.IsDataExist(shopModel.getItemKey) == true)
        {
            triggerAchievement(AchievementTriggerEnum.GET_RANDOM_TANK_ALREADY_HAVE);
        }
        triggerAchievement(AchievementTriggerEnum.GET_RANDOM_TANK);
    }
    
    /// <summary>
    /// Only gains count, and by their amount. A change of 30 adds 30, while spending (zero or
    /// negative) is ignored.
    /// </summary>
    void onCoinChangeHandler (int coin)
    {
        if (coin > 0) triggerAchievement(AchievementTriggerEnum.COLLECT_COIN, coin);
    }

    /// <summary>
    /// Walks models, then their trigger entries, so a model listing the same trigger twice is
    /// incremented twice per event. Conditions are tested against the new value. With thresholds
    /// 10, 50 and 100 and a value going from 49 to 50, only the second clears, giving
    /// OnAchievementUnlocked(id, 2), since the level is the 1-based condition index.
    /// </summary>
    void triggerAchievement (AchievementTriggerEnum triggerEnum)
    {
        for (var i = 0; i < incrementAchievementList.Count; i++)
        {
            for (var j = 0; j < incrementAchievementList[i].getAchievementTrigger.Count; j++)
            {            
                if (incrementAchievementList[i].getAchievementTrigger[j].getAchievementTrigger == triggerEnum)
                {
                    incrementAchievementList[i].IncrementAchievement();

                    for (var k = 0; k < incrementAchievementList[i].getAchievementCondition.Count; k++)
                    {
                        if (incrementAchievementList[i].getAchievementCondition[k].CompareValue(incrementAchievementList[i].getCurrentValue))
                        {
                            DummyEvent.Achievement.AppearAchievement(incrementAchievementList[i], incrementAchievementList[i].getAchievementCondition[k]);
                            Singleton<AnalyticManager>.instance.OnAchievementUnlocked(incrementAchievementList[i].getAchievementId, k + 1);
                        }
                    }

                    // Raised once per matching trigger entry, even when no condition cleared, so
                    // rows and badges show the new progress.
                    DummyEvent.Achievement.RefreshAchievement();
                }
            }
        }
    }

    /// <summary>
    /// Same walk as the one-step overload, but adds the given amount. A value that passes several
    /// thresholds at once clears each of them in this pass.
    /// </summary>
    void triggerAchievement(AchievementTriggerEnum triggerEnum, int value)
    {
        for (var i = 0; i < incrementAchievementList.Count; i++)
        {
            for (var j = 0; j < incrementAchievementList[i].getAchievementTrigger.Count; j++)
            {
                if (incrementAchievementList[i].getAchievementTrigger[j].getAchievementTrigger == triggerEnum)
                {
                    incrementAchievementList[i].IncrementAchievement(value);

                    for (var k = 0; k < incrementAchievementList[i].getAchievementCondition.Count; k++)
                    {
                        if (incrementAchievementList[i].getAchievementCondition[k].CompareValue(incrementAchievementList[i].getCurrentValue))
                        {
                            DummyEvent.Achievement.AppearAchievement(incrementAchievementList[i], incrementAchievementList[i].getAchievementCondition[k]);
                            Singleton<AnalyticManager>.instance.OnAchievementUnlocked(incrementAchievementList[i].getAchievementId, k + 1);
                        }
                    }

                    DummyEvent.Achievement.RefreshAchievement();
                }
            }
        }
    }

    void triggerAchievementSetByValue (AchievementTriggerEnum triggerEnum, int value)
    {
        for (var i = 0; i < incrementAchievementList.Count; i++)
        {
            for (var j = 0; j < incrementAchievementList[i].getAchievementTrigger.Count; j++)
            {
                if (incrementAchievementList[i].getAchievementTrigger[j].getAchievementTrigger == triggerEnum)
                {
                    incrementAchievementList[i].SetValue(value);

                    for (var k = 0; k < incrementAchievementList[i].getAchievementCondition.Count; k++)
                    {
                        if (incrementAchievementList[i].getAchievementCondition[k].CompareValue(incrementAchievementList[i].getCurrentValue))
                        {
                            DummyEvent.Achievement.AppearAchievement(incrementAchievementList[i], incrementAchievementList[i].getAchievementCondition[k]);
                            Singleton<AnalyticManager>.instance.OnAchievementUnlocked(incrementAchievementList[i].getAchievementId, k + 1);
                        }
                    }

                    DummyEvent.Achievement.RefreshAchievement();
                }
            }
        }

    }

}
