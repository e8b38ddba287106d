/*
 * Collects per-run gameplay statistics from static gameplay events and sends them, along with
 * button and video-ad events, to the analytics singleton. Handlers subscribe in OnEnable and
 * unsubscribe in OnDisable, so the counters change only while the component is enabled. Power-up,
 * enemy and multiplier events update private session fields. When the gameplay state reaches End,
 * a coroutine waits three seconds and then sends the accumulated values in two calls. The public
 * button methods report at once and do not touch session state.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using PelraNex.Utils;

public class AnalyticsEventManager : MonoBehaviour
{    
    /// <summary>
    /// Sum of the bonus coins from Coin and Distance pickups during this run.
    /// </summary>
    private int SessionCoin;
    private int SessionEnemyDestroyed;
    /// <summary>
    /// Holds the most recent Nuclear or Shield pickup, so a later pickup overwrites an earlier one.
    /// </summary>
    private PowerUpType SessionLoadOut = PowerUpType.None;
    /// <summary>
    /// Starts at 1 and only ever rises, so it ends up holding the highest multiplier reached.
    /// </summary>
    private int SessionMultiplier = 1;

    /// <summary>
    /// 50 is only the starting capacity and the list grows past it. It keeps every Spread and
    /// Shotgun pickup in order, duplicates included.
    /// </summary>
    private List<PowerUpType> SessionPowerUp = new List<PowerUpType>(50);

    void Start()
    {
        SessionLoadOut = PowerUpType.None;
    }
    
    #region Trigger Functions
    void OnEnable()
    {
        GameplayEventsManager.OnGameStateChangeEvent += GameplayEventsManager_OnGameStateChangeEvent;
        GameplayEventsManager.OnPlayerGetPowerUpEvent += GameplayEventsManager_OnPlayerGetPowerUpEvent;
        GameplayEventsManager.OnEnemyDestroyedEvent += GameplayEventsManager_OnEnemyDestroyedEvent;
        GameplayEventsManager.OnVideoAdsDisplayedEvent += GameplayEventsManager_OnVideoAdsDisplayedEvent;
        GameplayEventsManager.OnMultiplierChangedEvent += GameplayEventsManager_OnMultiplierChangedEvent;
    }

    void OnDisable()
    {
        GameplayEventsManager.OnGameStateChangeEvent -= GameplayEventsManager_OnGameStateChangeEvent;
        GameplayEventsManager.OnPlayerGetPowerUpEvent -= GameplayEventsManager_OnPlayerGetPowerUpEvent;
        GameplayEventsManager.OnEnemyDestroyedEvent -= GameplayEventsManager_OnEnemyDestroyedEvent;
        GameplayEventsManager.OnVideoAdsDisplayedEvent -= GameplayEventsManager_OnVideoAdsDisplayedEvent;
        GameplayEventsManager.OnMultiplierChangedEvent -= GameplayEventsManager_OnMultiplierChangedEvent;
    }

    private void GameplayEventsManager_OnMultiplierChangedEvent(int value)
    {
        // Keeps the maximum: values 2, 5 and 3 arriving in that order leave 5.
        if (SessionMultiplier < value)
        {
            SessionMultiplier = value;
        }        
    }

    private void GameplayEventsManager_OnVideoAdsDisplayedEvent(VideoSourceType sourceScene)
    {
        Singleton<AnalyticManager>.instance.OnVideoAdsDisplayed(sourceScene);
    }

    private void GameplayEventsManager_OnPlayerGetPowerUpEvent(PowerUpType type)
    {
        switch(type)
        {
            case PowerUpType.Nuclear:
            case PowerUpType.Shield:
                SessionLoadOut = type;
                break;
            case PowerUpType.Spread:
            case PowerUpType.Shotgun:
                SessionPowerUp.Add(type);
                break;
            case PowerUpType.Coin:
                SessionCoin += GameData.bonusDroppedCoin;
                break;
            case PowerUpType.Distance:
                SessionCoin += GameData.bonusDistanceCoin;
                break;
            default:
                break;
        }
    }

    private void GameplayEventsManager_OnGameStateChangeEvent(GameplayState state)
    {
        switch(state)
        {    
            case GameplayState.End:
                // The report is delayed rather than sent at End. WaitForSeconds counts scaled
                // time.
                StartCoroutine(SendOnPlayAnalytics());
                break;
        }
    }

    IEnumerator SendOnPlayAnalytics()
    {
        yield return new WaitForSeconds(3);
        // PlayTime and the tank id are read when the report is sent, three seconds after End, not
        // at the moment End was raised.
        Singleton<AnalyticManager>.instance.OnEndPlay(SessionCoin, GameData.currentTankId, SessionLoadOut, SessionMultiplier, SessionEnemyDestroyed, GameData.PlayTime);
        Singleton<AnalyticManager>.instance.OnEndPlay_2(SessionPowerUp);
    }

    private void GameplayEventsManager_OnEnemyDestroyedEvent(Transform enemyTransform)
    {
        SessionEnemyDestroyed++;
    }
    #endregion
    
    #region Specific Functions
    public void OnButtonClickedAnalyticsEvent(ButtonAnalyticsEvent thisButton)
    {
        // The location is written to the static AnalyticHelper field before the click is reported.
        AnalyticHelper.buttonLocation = thisButton.Location;
        Singleton<AnalyticManager>.instance.OnClickButton(thisButton.Name.ToString(), thisButton.Location.ToString());
    }

    public void OnPlayButtonClickedAnalyticsEvent()
    {
        Singleton<AnalyticManager>.instance.OnStartPlay(GameData.currentEnvironment, GameData.currentTankId);
    }
    
    #endregion
}
