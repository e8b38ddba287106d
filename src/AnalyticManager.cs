/*
 * Collects gameplay, purchase, ad, share and achievement events and sends each one as a named
 * dictionary of fields through AnayticAdapter.SendCostumEvent. Five persistent counters (day,
 * session and play counts) are built and loaded by loadDataAnalytic and written back by
 * saveDataAnalytic on pause and quit. They must be loaded before OnGameOpen reads them, and Start
 * keeps that order. The per-run counters and eventCounter are plain fields, so they start at zero
 * on every launch. A shop purchase hook sets the isNPU preference that OnTransaction later
 * reports.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using RSG;
using Fentaza.Analytics;
using PelraNex.Shop;
using PelraNex.Utils;
using UnityEngine;

public class AnalyticManager : Singleton<AnalyticManager> {
	private DayCount dayCount;
	private TimesSession timesSession;
	private InfiniteSessionCount infiniteSessionCount;
	private InfiniteDayCount infiniteDayCount;
	private InfinitePlayCount infinitePlayCount;

	//DASHBOARD 1
	private int playCounter;
	//DASHBOARD 3
	private int watchVideoCount;
	//DASHBOARD 4
	private int shareCount;
	//DASHBOARD 6
	private int achievementCount;


	//GLOBAL EVENT COUNTER
	private int eventCounter;


	#region Register New Event
	/// <summary>
	/// Each read increments eventCounter and returns it, so every event that includes it takes the
	/// next number; the first read after launch yields 1. Events that omit it (initKadosaku,
	/// powerUpPlay) leave the sequence unchanged, while reading it for any other purpose would skip
	/// a number.
	/// </summary>
	private int autoIncrementEventCounter{ 
		get{
			eventCounter++;
			return eventCounter;
		}
	}

	/// <summary>
	/// Sent once from Start after the counters load. sessionID is the lifetime session count, and
	/// sessionCount is the count within the current TimesSession window.
	/// </summary>
	public void OnGameOpen(){
		Dictionary<string, object> eventData = new Dictionary<string, object> ();
		//GLOBAL
		eventData.Add("UTC",PelraNex.RealTime.RealTime.GetUtc());
		eventData.Add("logTime", PelraNex.RealTime.RealTime.GetIntCurrentUnixTimestampSeconds());
		//SESSION
		eventData.Add("sessionID", infiniteSessionCount.getInfiniteSessionCount);
		eventData.Add("sessionCount", timesSession.getTimesSession);
		//E1 DASHBOARD
		eventData.Add("dayCount", dayCount.getConsDayCount);
		//E13 GLOBAL GENERAL
		eventData.Add("eventCounter", autoIncrementEventCounter);
		AnayticAdapter.SendCostumEvent("userIdentifier",eventData);
	}

	/// <summary>
	/// Records only the call time and does not take an eventCounter number.
	/// </summary>
	public void OnInitKadosakuCompleted(){
		Dictionary<string, object> eventData = new Dictionary<string, object>();
		eventData.Add("init", PelraNex.RealTime.RealTime.GetIntCurrentUnixTimestampSeconds());
		AnayticAdapter.SendCostumEvent("initKadosaku", eventData);
	}

	public void OnClickButton(string buttonName, string sourceButton) {
		Dictionary<string,object> eventData = new Dictionary<string,object>();
		eventData.Add("logTime",PelraNex.RealTime.RealTime.GetIntCurrentUnixTimestampSeconds());
		eventData.Add("buttonName",buttonName);
		eventData.Add("sourceButton",sourceButton);
		eventData.Add("eventCounter",autoIncrementEventCounter);
		AnayticAdapter.SendCostumEvent("clickLog",eventData);
	}

	public void OnStartPlay(EnvironmentName environment, string tankUsed)
	{
		// playCounter counts starts in this run and is not persisted. OnEndPlay and OnEndPlay_2
		// report its current value as endCounter, so an end event can be matched to the start
		// before it.
		playCounter++;
		Dictionary<string, object> eventData = new Dictionary<string, object> ();
		//GLOBAL
		eventData.Add("logTime", PelraNex.RealTime.RealTime.GetIntCurrentUnixTimestampSeconds());
		//E3 MATCH
		eventData.Add("environment", environment.ToString());
		eventData.Add("tankUsed", tankUsed);
		eventData.Add("startCoin", (int)GameData.Coin);
		//OLD GLOBAL COUNTER
		eventData.Add("startCounter", playCounter);
		//E13 GLOBAL GENERAL
		eventData.Add("eventCounter", autoIncrementEventCounter);
		AnayticAdapter.SendCostumEvent("startPlay",eventData);
	}

	/// <summary>
	/// Unlike OnStartPlay, this does not increment playCounter, so endCounter equals the
	/// startCounter of the latest startPlay in this run.
	/// </summary>
	public void OnEndPlay(int totalCoinGet, string tankUsed, PowerUpType loadOutUsed, int highestCombo, int enemyDestroyed, int durationTime){
		Dictionary<string,object> eventData = new Dictionary<string,object>();
		//GLOBAL
		eventData.Add("logTime", PelraNex.RealTime.RealTime.GetIntCurrentUnixTimestampSeconds());
		//E7 ENDING: to log some details about their gameplay
		eventData.Add("coinGet", totalCoinGet);
		//E8 MATCH STATS: To log the match stats
		eventData.Add ("loadOutUsed", loadOutUsed.ToString ());
		eventData.Add ("highestCombo", highestCombo);
		eventData.Add ("enemyDestroyed", enemyDestroyed);
		eventData.Add ("durationTime", durationTime);
		//OTHERS GLOBAL COUNTER
		eventData.Add ("endCounter", playCounter);
		//E3 Match
		eventData.Add ("distance", (int)GameData.LastSavedDistance);
		//E13 GLOBAL GENERAL
		eventData.Add("eventCounter", autoIncrementEventCounter);
		AnayticAdapter.SendCostumEvent("endPlay",eventData);
	}

	/// <summary>
	/// Sends one powerUpPlay event per list entry, in list order. Duplicates produce repeated
	/// events, an empty list sends nothing, and these events carry no logTime or eventCounter.
	/// </summary>
	public void OnEndPlay_2(List<PowerUpType> powerUpTypes){

		for (int i = 0; i < powerUpTypes.Count; i++) {

				Dictionary<string, object> eventData = new Dictionary<string, object> ();
				eventData.Add ("powerUpGet", powerUpTypes[i].ToString());
				eventData.Add ("endCounter", playCounter);
				AnayticAdapter.SendCostumEvent ("powerUpPlay", eventData);
		}
	}

	public void OnTransaction(string tankName, ButtonLocation buttonLocation, BuyType buyType)
	{
		Dictionary<string, object> eventData = new Dictionary<string, object> ();

		eventData.Add ("logTime", PelraNex.RealTime.RealTime.GetIntCurrentUnixTimestampSeconds());
		eventData.Add ("buySource", buttonLocation.ToString());
		eventData.Add ("buyType", buyType.ToString ());
		eventData.Add ("tankName", tankName);
		eventData.Add ("eventCounter", autoIncrementEventCounter);
		// isNPU defaults to false and reads true once the purchase-complete handler below has
		// stored it.
		eventData.Add("isNPU", TouchTankPreferences.instance.GetData<bool>("isNPU", false));
		AnayticAdapter.SendCostumEvent("transactionLog",eventData);
	}

	public void OnVideoAdsDisplayed(VideoSourceType videoSourceType)
	{
		// Incremented before the event is built, so the first ad in a run logs videoTimes 1;
		// shareCount and achievementCount follow the same rule.
		watchVideoCount++;
		Dictionary<string, object> eventData = new Dictionary<string, object> ();
		eventData.Add ("logTime", PelraNex.RealTime.RealTime.GetIntCurrentUnixTimestampSeconds());
		eventData.Add ("videoSource", videoSourceType.ToString());
		eventData.Add ("videoTimes", watchVideoCount);
		eventData.Add ("eventCounter", autoIncrementEventCounter);

		AnayticAdapter.SendCostumEvent("videoAds",eventData);
	}

	public void OnSocialShare(SocialType type, EnvironmentName environment)
	{
		shareCount++;
		Dictionary<string, object> eventData = new Dictionary<string, object> ();
		eventData.Add ("logTime", PelraNex.RealTime.RealTime.GetIntCurrentUnixTimestampSeconds());
		eventData.Add ("environment", environment.ToString ());
		eventData.Add ("shareCount", shareCount);
		eventData.Add ("eventCounter", autoIncrementEventCounter);
		eventData.Add ("mediaShare", type.ToString());
		AnayticAdapter.SendCostumEvent ("socialsShare", eventData);
	}

	public void OnAchievementUnlocked(string achievementName, int achievementTier)
	{
		achievementCount++;
		Dictionary<string, object> eventData = new Dictionary<string, object> ();
		eventData.Add ("logTime", PelraNex.RealTime.RealTime.GetIntCurrentUnixTimestampSeconds());
		eventData.Add ("achievementName", achievementName);
		eventData.Add ("achievementTier", achievementTier);
		eventData.Add ("eventCounter", autoIncrementEventCounter);
		eventData.Add ("achievementCount", achievementCount);
		AnayticAdapter.SendCostumEvent("achievementLog",eventData);
	}

	#endregion

	/// <summary>
	/// Fresh objects are created before loading, so any unsaved in-memory change is discarded. Each
	/// Load applies its own increment rule, so calling this on resume counts a new session; for
	/// example, InfiniteSessionCount saved as 4 on pause reads back as 5.
	/// </summary>
	void loadDataAnalytic(){
		dayCount = new DayCount ();
		timesSession = new TimesSession ();
		infiniteSessionCount = new InfiniteSessionCount ();
		infiniteDayCount = new InfiniteDayCount ();
		infinitePlayCount = new InfinitePlayCount ();

		dayCount.Load ();
		timesSession.Load ();
		infiniteSessionCount.Load ();
		infiniteDayCount.Load ();
		infinitePlayCount.Load ();
	}

	/// <summary>
	/// Needs loadDataAnalytic to have created the objects first, and writes each counter's current
	/// value.
	/// </summary>
	void saveDataAnalytic(){
		dayCount.Save ();
		timesSession.Save ();
		infiniteSessionCount.Save ();
		infiniteDayCount.Save ();
		infinitePlayCount.Save ();

	}

	/// <summary>
	/// The purchase subscription is removed again in OnDestroy. loadDataAnalytic has to run before
	/// OnGameOpen, which dereferences the counter objects.
	/// </summary>
	void Start () {
		ShopSystem.onPurchaseComplete += PelraNex_Shop_ShopSystem_onPurchaseComplete;

		loadDataAnalytic ();
		OnGameOpen ();
		
	}

	public override void OnDestroy(){
		ShopSystem.onPurchaseComplete -= PelraNex_Shop_ShopSystem_onPurchaseComplete;
	}

	/// <summary>
	/// Stores that this player has completed a purchase; OnTransaction reads the flag back as
	/// isNPU.
	/// </summary>
	private void PelraNex_Shop_ShopSystem_onPurchaseComplete (){
		TouchTankPreferences.instance.AddData<bool>("isNPU", true);
	}

	/// <summary>
	/// Saving on pause and reloading on resume makes each resume count as a new session in
	/// InfiniteSessionCount and TimesSession, but no new userIdentifier event is sent.
	/// </summary>
	void OnApplicationPause(bool isPaused){
		if (isPaused) {
			saveDataAnalytic ();
		} else {
			loadDataAnalytic ();
		}
	}

	/// <summary>
	/// A final save; without it, increments made by the last Load would not reach storage.
	/// </summary>
	void OnApplicationQuit () {
		saveDataAnalytic ();
	}	
}
