/*
 * Shows notifObj while any achievement condition is cleared but not yet claimed, checking on Start
 * and on every refresh event.
 */
using UnityEngine;

public class AchievementNotif : MonoBehaviour {
	#region Auto Reference / Initialization
	[SerializeField]
	GameObject notifObj;
	# endregion

	void OnEnable () {
		DummyEvent.Achievement.onRefreshAchievement += onRefreshAchievementHandler;
	}

	void OnDisable () {
		DummyEvent.Achievement.onRefreshAchievement -= onRefreshAchievementHandler;
	}

	void onRefreshAchievementHandler () {
		notifObj.SetActive(AchievementManager.IncrementAchievement.refreshAchievementNotif());
	}

	void Start () {
		onRefreshAchievementHandler();
	}
}
