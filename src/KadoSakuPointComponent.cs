/*
 * Shows KS.User.TotalPoint in a UI Text whenever DummyEvent.Achievement raises
 * onRefreshAchievement, subscribing in Awake and unsubscribing in OnDestroy.
 * refreshTotalKadoSakuPoint can also be called directly.
 */
using UnityEngine;
using UnityEngine.UI;

public class KadoSakuPointComponent : MonoBehaviour
{

    public Text kadoSakuPoint;

    string defaultValue = "0";

    void Awake () 
    {
        DummyEvent.Achievement.onRefreshAchievement += onRefreshAchievementHandler;
    }

    void OnDestroy ()
    {
        DummyEvent.Achievement.onRefreshAchievement -= onRefreshAchievementHandler;
    }

    private void onRefreshAchievementHandler ()
    {
        refreshTotalKadoSakuPoint();
    }

    public void refreshTotalKadoSakuPoint()
    {        
        kadoSakuPoint.text = KadoSaku6.Api.KS.User.TotalPoint.ToString();
    }
}
