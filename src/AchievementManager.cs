/*
 * Connects the achievement screen to the platform login state. Start, the refresh event, loading
 * the game scene, and both login outcomes all call refreshUI. refreshUI shows or hides each row's
 * blocker from AchievementAdapter.IsLogin, then queues DownloadAchievementList on the async call
 * manager. When the game service finishes loading, the queued callback redraws every row.
 * OnLoginClick shows a processing notice, opens the platform login, and reports the result through
 * the same notification view. The static accessors read the singleton instance, so they work only
 * once it exists.
 */
using UniRx;
using UnityEngine;

public class AchievementManager : PelraNex.Utils.Singleton<AchievementManager>
{
	/// <summary>
	/// Static entry point so other components reach the notification view without holding a
	/// reference to the manager.
	/// </summary>
	public static NotificationViewComponent NotificationView {
		get { return PelraNex.Utils.Singleton<AchievementManager>.instance.notificationView; }
	}
	
	public static IncrementAchievementController IncrementAchievement {
		get { return PelraNex.Utils.Singleton<AchievementManager>.instance.incrementAchievementController; }
	}

	public GameObject getUI {
		get {
			return UIAchievement;
		}
	}

	#region INIT
    [SerializeField] private IncrementAchievementController incrementAchievementController;
	[SerializeField] private AchievementController achievementController;
	[SerializeField] private GameObject UIAchievement;
    [SerializeField]
    private NotificationViewComponent notificationView;

    void OnEnable()
    {
        DummyEvent.Achievement.onRefreshAchievement += onRefreshAchievementHandler;
    }

    void OnDisable()
    {
        DummyEvent.Achievement.onRefreshAchievement -= onRefreshAchievementHandler;
    }

	void onRefreshAchievementHandler () {
		refreshUI();
	}

	void Start () {
		refreshUI();
	}
	#endregion

	/// <summary>
	/// Returns AchievementAdapter.IsLogin as it stands on each call.
	/// </summary>
	bool isLoginPlatform() {
		var result = false;

		if (AchievementAdapter.IsLogin) {
			result = true;
		}
		else {
			result = false;
		}

		return result;
	}

	#region Reload Achievement
    /// <summary>
    /// The rows may be stale after a scene load, so entering the game scene redraws them.
    /// </summary>
    void OnLevelWasLoaded(int sceneId)
    {
        if (sceneId == (int)SceneId.GameScene)
        {
            refreshUI();   
        }
    }
	
	/// <summary>
	/// The row blockers are set at once from the login state, but the row contents are redrawn only
	/// after the queued download reports completion.
	/// </summary>
	public void refreshUI () {
		refreshAchievementObj(isLoginPlatform());

        // The lambda becomes the QueueParam callback that DownloadAchievementList invokes once
        // loading finishes, so rows redraw with the loaded data.
        PelraNex.Utils.Singleton<CustomEventQueue.AsyncCallManager>.instance.QueueAsync(AchievementManager.DownloadAchievementList, new CustomEventQueue.QueueParam(() => {
            incrementAchievementController.refreshAchievementObj();
        }), null, 10);
	}

	/// <summary>
	/// Passing false shows every row's blocker through SetIsClickable, so the rows are blocked
	/// while not logged in.
	/// </summary>
	void refreshAchievementObj (bool isClickable) {
		for (var i = 0; i < incrementAchievementController.getIncrementAchievementObj.Count; i++) {
		    incrementAchievementController.getIncrementAchievementObj[i].SetIsClickable(isClickable);
		}
	}
	#endregion

    #region NotifAchievement
	/// <summary>
	/// The processing notice is replaced by the success or failure notice, because ShowView pops
	/// any notice already shown.
	/// </summary>
	public	void OnLoginClick () {
		
		notificationView.ShowView(NotificationType.Process);
		AchievementAdapter.ShowLoginView((obj) => {
			if (obj) {	
			    onLoginSuccess();
			}
			else {
				onLoginFailed();
			}
		});
	}

	/// <summary>
	/// Refreshes before showing the notice, so the rows are unblocked by the time it appears.
	/// </summary>
	void onLoginSuccess() {
		refreshUI();
		notificationView.ShowView(NotificationType.LoginSuccess);
	}

	void onLoginFailed() {
		refreshUI();
		notificationView.ShowView(NotificationType.LoginFailed);
	}
	#endregion

	#region Web Request
	/// <summary>
	/// Emits once the game service has loaded the list, so the queue moves on to its next job, and
	/// then runs the QueueParam's callback.
	/// </summary>
	public static IObservable<Unit> DownloadAchievementList(CustomEventQueue.EventParam e)
    {
        // Emits one value and completes when the game service calls back. Only then does it call
        // the QueueParam's callback. Nothing is held to cancel, so an empty disposable is
        // returned. The parameter must be a QueueParam or the cast throws.
        return Observable.Create<Unit>(observer =>
        {
            Fentaza.GameService.TTGameService.Achievement.LoadAchievements(loaded =>
            {
                observer.OnNext(Unit.Default);
                observer.OnCompleted();
                ((CustomEventQueue.QueueParam)e).OncompleteCallback();
            });
            return Disposable.Empty;
        });
	}
	#endregion
}
