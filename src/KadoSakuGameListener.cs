/*
 * Offers the "Distance 120" incentivized reward after a run of at least 120 distance, at most
 * maxDailyClaim times per day. Start restores today's claim count and, while under the cap, hands
 * the session id to KS.User and caches the reward. Any game state change re-caches it while
 * KS.IsRewardReady is false. When the result progress bar finishes, the reward is shown, and the
 * raised count and the trigger time are saved through ES2.
 */
using System;
using System.Globalization;
using KadoSaku6.Api;
using Fentaza.Analytics;
using UnityEngine;

public class KadoSakuGameListener : MonoBehaviour
{
    private void OnEnable()
    {
        ResultManager.OnProgressBarDoneEvent += ResultManager_OnProgressBarDoneEvent;
        GameplayEventsManager.OnGameStateChangeEvent += GameplayEventsManager_OnGameStateChangeEvent;
    }

    private void OnDisable()
    {
        ResultManager.OnProgressBarDoneEvent -= ResultManager_OnProgressBarDoneEvent;
        GameplayEventsManager.OnGameStateChangeEvent -= GameplayEventsManager_OnGameStateChangeEvent;
    }

    private void GameplayEventsManager_OnGameStateChangeEvent(GameplayState state)
    {
        if(!KS.IsRewardReady)
        {
            KS.Reward.CacheIncentivizedReward("Distance 120", ar =>
            {

            });
        }
    }

    private void ResultManager_OnProgressBarDoneEvent()
    {
        // With maxDailyClaim at 3, a fourth qualifying run on the same day fails the count test
        // and shows nothing.
        if((int) GameData.LastSessionDistance >= 120 && currentDailyClaim < maxDailyClaim)
        {
            // A qualifying run with nothing ready logs a FAILED feedback event and neither counts
            // nor saves a claim.
            if(!KS.IsRewardReady)
            {
                KadosakuGameAnalytic.sendAnalyticForKadosaku(KadosakuGameAnalytic.KSSource.DISTANCE_120, KadosakuGameAnalytic.KSState.FEEDBACK, KadosakuGameAnalytic.KSFeedback.FAILED);
                return;
            }
            // The count rises before the asynchronous session id lookup returns, so another
            // progress-bar event in that gap already sees the raised count.
            currentDailyClaim++;
            TTAnalytics.DataExtension.GetAmazonSessionId(returnedSessionId =>
            {
                KadosakuGameAnalytic.sendAnalyticForKadosaku(KadosakuGameAnalytic.KSSource.DISTANCE_120, KadosakuGameAnalytic.KSState.REQUEST, KadosakuGameAnalytic.KSFeedback.ON_REQUEST);
                KS.User.UpdateUserSessionId(returnedSessionId);
                KS.Reward.ShowIncentivizedReward("Distance 120", result =>
                {
                    if(result.IsSuccess)
                    {
                        KadosakuGameAnalytic.sendAnalyticForKadosaku(KadosakuGameAnalytic.KSSource.DISTANCE_120, KadosakuGameAnalytic.KSState.FEEDBACK, KadosakuGameAnalytic.KSFeedback.SUCCESS_GIVEREWARD);
                    }
                    else
                    {
                        KadosakuGameAnalytic.sendAnalyticForKadosaku(KadosakuGameAnalytic.KSSource.DISTANCE_120, KadosakuGameAnalytic.KSState.FEEDBACK, KadosakuGameAnalytic.KSFeedback.SUCCESS_NOTGIVEREWARD);
                    }
                });

                // These saves run right after ShowIncentivizedReward is called, without waiting
                // for its result callback.
                saveCurrentDailyClaim();
                saveAndUpdateDateLastTriggerKadosaku();

            });
        }
    }

    void Start()
    {
        currentDailyClaim = loadDailyClaim();
        if(currentDailyClaim < maxDailyClaim)
        {
            TTAnalytics.DataExtension.GetAmazonSessionId(returnedSessionId =>
            {
                KS.User.UpdateUserSessionId(returnedSessionId);
                KS.Reward.CacheIncentivizedReward("Distance 120", ar =>
                {

                });
            });
        }
    }

    private int loadDailyClaim()
    {
        int claimValue = ES2Load("last_daily_claim", 0);
        // The count resets to 0 once the span from GetDiferentDate has a positive Days value. With
        // no saved trigger time, that time defaults to now, so the saved count stands.
        TimeSpan timeSpan = AnalyticValidate.GetDiferentDate(DateTime.Now, getDateLastTriggerKadosaku());
        if(timeSpan.Days > 0)
        {
            claimValue = 0;
        }
        return claimValue;
    }

    private DateTime getDateLastTriggerKadosaku()
    {
        return Convert.ToDateTime(ES2Load("date_last_trigger_kadosaku", DateTime.Now.ToString(CultureInfo.InvariantCulture)), CultureInfo.InvariantCulture);
    }

    private void saveCurrentDailyClaim()
    {
        ES2.Save(currentDailyClaim, "last_daily_claim");
    }

    private void saveAndUpdateDateLastTriggerKadosaku()
    {
        ES2.Save(DateTime.Now.ToString(CultureInfo.InvariantCulture), "date_last_trigger_kadosaku");
    }

    private T ES2Load<T>(string id, T defaultValue)
    {
        if(ES2.Exists(id))
            return ES2.Load<T>(id);
        else
            return defaultValue;
    }

    [SerializeField] private int currentDailyClaim = 0;
    [SerializeField]
    private int maxDailyClaim = 3;
}
