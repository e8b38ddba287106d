/*
 * Drives a main-menu daily reward button that can be claimed once per day. Awake reads the stored
 * claim count and last-claim date, computes the remaining wait, and caches the reward through KS
 * if a claim is still available. Start then sets the button, exclamation marker and countdown text
 * from that state. ShowDailyReward records the claim, switches to the countdown and then shows the
 * reward, reporting each step through KadosakuGameAnalytic. Claim data is kept with ES2.Save under
 * keys with a fixed prefix.
 */
using System;
using System.Globalization;
using Fentaza.Analytics;
using PelraNex.Utils;
using UnityEngine;
using UnityEngine.UI;
using KadoSaku6.Api;

public class KadoSakuDailyReward : MonoBehaviour {

    [SerializeField]
    private Button menuDailyRewardButton;
    [SerializeField]
    private Text menuDailyRewardText;
    [SerializeField]
    private GameObject menuDailyRewardExclamation;

    /// <summary>
    /// Allowed claims per day; the checks compare against it with &lt; and &gt;=.
    /// </summary>
    private int limitPerToday = 1;
    private int triggerCountToday;
    /// <summary>
    /// Set by getTriggerCountForToday, or to 23 and 59 right after a claim.
    /// </summary>
    private int remainingHours;
    private int remainingMinutes;

    void Awake(){
        triggerCountToday = getTriggerCountForToday ();
        if (triggerCountToday < limitPerToday) {
            // A reward already reported ready needs no caching, and Start will enable the button.
            if(KS.IsRewardReady){
                return;
            }
            // This callback may arrive after Start has made the button inactive, and on success it
            // enables the button.
            KS.Reward.CacheIncentivizedReward ("DailyReward", delegate (IActionResult result) {
                if (result.IsSuccess) {
                    activeDailyReward ();
                }
            });
        }
    }

    private void Start (){
        // When the limit is reached, the countdown is shown. Otherwise the button stays inactive
        // until a reward is ready, which can happen later through the Awake caching callback.
        if (triggerCountToday >= limitPerToday) {
            disableDailyReward();
        }
        else if (!KS.IsRewardReady){
            menuDailyRewardButton.interactable = false;
            menuDailyRewardExclamation.SetActive (false);
            menuDailyRewardText.gameObject.SetActive (false);
        }
        else{
            activeDailyReward ();
        }
    }

    /// <summary>
    /// Ready state: the button is clickable, the marker is shown and the countdown is hidden.
    /// </summary>
    private void activeDailyReward(){
        menuDailyRewardButton.interactable = true;
        menuDailyRewardExclamation.SetActive (true);
        menuDailyRewardText.gameObject.SetActive (false);
    }

    private void disableDailyReward (){
        menuDailyRewardButton.interactable = false;
        menuDailyRewardExclamation.SetActive (false);
        menuDailyRewardText.gameObject.SetActive (true);

        // Minutes are padded to two digits but hours are not, so 18 and 5 give 18:05.
        string remainMinutes = remainingMinutes < 10 ? "0" + remainingMinutes : "" + remainingMinutes;
        menuDailyRewardText.text = remainingHours + ":" + remainMinutes;
    }

    public void ShowDailyReward(){
        if (KS.IsRewardReady) {
            // The claim is stored before the reward is shown, so a failed or cancelled show still
            // uses up today's claim; the next one is a full day away.
            remainingHours = 23;
            remainingMinutes = 59;
            disableDailyReward();
            triggerCountToday++;
            setTriggerCountForToday (triggerCountToday);
            saveAndUpdateDateLastTriggerKadosaku();
            sentAnalytic ();
            // The session id is passed to KS.User before the reward is shown, and the request
            // analytic is sent once the id arrives.
            TTAnalytics.DataExtension.GetAmazonSessionId(delegate (string session) {
                KadosakuGameAnalytic.sendAnalyticForKadosaku (KadosakuGameAnalytic.KSSource.DAILY_REWARD, KadosakuGameAnalytic.KSState.REQUEST, KadosakuGameAnalytic.KSFeedback.ON_REQUEST);
                KS.User.UpdateUserSessionId (session);
                KS.Reward.ShowIncentivizedReward ("DailyReward", delegate (IShowIncentivizedRewardViewResult result) {
                    if (result.IsSuccess) {
                        KadosakuGameAnalytic.sendAnalyticForKadosaku (KadosakuGameAnalytic.KSSource.DAILY_REWARD, KadosakuGameAnalytic.KSState.FEEDBACK, KadosakuGameAnalytic.KSFeedback.SUCCESS_GIVEREWARD);
                    }
                    else {
                        KadosakuGameAnalytic.sendAnalyticForKadosaku (KadosakuGameAnalytic.KSSource.DAILY_REWARD, KadosakuGameAnalytic.KSState.FEEDBACK, KadosakuGameAnalytic.KSFeedback.SUCCESS_NOTGIVEREWARD);
                    }
                });
            });

        }
        else {
            // Clicking when no reward is ready only logs a failed feedback event; nothing is
            // stored.
            KadosakuGameAnalytic.sendAnalyticForKadosaku (KadosakuGameAnalytic.KSSource.DAILY_REWARD, KadosakuGameAnalytic.KSState.FEEDBACK, KadosakuGameAnalytic.KSFeedback.FAILED);
            return;
        }
    }

    private void sentAnalytic(){
        AnalyticManager.instance.OnClickButton ("kadosaku", ButtonLocation.MainMenu.ToString ());
    }

    /// <summary>
    /// Remaining time is 23:59 minus the time since the last claim; a claim 5 h 10 min ago leaves
    /// 18:49. Once 24 hours have passed, the count is treated as 0 and the stored value is
    /// overwritten on the next claim. With nothing stored, the wait is 23:59 and the count is 0.
    /// </summary>
    private int getTriggerCountForToday(){
        int currentDailyClaim = ES2Load ("last_daily_claim", 0);
        DateTime dateLastTriggerKadosaku = getDateLastTriggerKadosaku ();

        TimeSpan ts = AnalyticValidate.GetDiferentDate (DateTime.Now, dateLastTriggerKadosaku);
        remainingHours = 23 - ts.Hours;
        remainingMinutes = 59 - ts.Minutes;

        if (ts.Days > 0) {
            currentDailyClaim = 0;
        }

        return currentDailyClaim;
    }

    private DateTime getDateLastTriggerKadosaku(){
        // The date is stored as text in the invariant culture and parsed the same way, so the
        // round trip does not depend on the device locale; the current time is the default.
        return Convert.ToDateTime(ES2Load("date_last_trigger_kadosaku", DateTime.Now.ToString(CultureInfo.InvariantCulture)), CultureInfo.InvariantCulture);
    }

    private void setTriggerCountForToday(int currentDailyClaim){
        ES2Save(currentDailyClaim, "last_daily_claim");
    }

    private void saveAndUpdateDateLastTriggerKadosaku(){
        ES2Save(DateTime.Now.ToString(CultureInfo.InvariantCulture), "date_last_trigger_kadosaku");
    }

    /// <summary>
    /// Checks ES2.Exists first so that a missing key returns defaultValue.
    /// </summary>
    private T ES2Load<T>(string id, T defaultValue){
        string uniqueID = "kadosaku_daily_reward_" + id;

        if(ES2.Exists(uniqueID)){
            return ES2.Load<T>(uniqueID);
        }

        return defaultValue;
    }

    private void ES2Save<T>(T data, string id){
        string uniqueID = "kadosaku_daily_reward_" + id;

        ES2.Save(data, uniqueID);
    }
}
