using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class InGameAchievementNotif : MonoBehaviour
{
    [SerializeField]
    private RectTransform notifObj;
	[SerializeField]
	private Text achievementTitle;
	[SerializeField]
	private Text achievementDescription;

	private Sequence sequence;
	
    void OnEnable ()
    {
        DummyEvent.Achievement.onAppearAchievement += onAchievementUnlockedHandler;
    }

    void OnDisable ()
    {
        DummyEvent.Achievement.onAppearAchievement -= onAchievementUnlockedHandler;
    }

	/// <summary>
	/// Fills the pop-up for one reached tier; "XXX" in the localized description becomes that
	/// tier's target value.
	/// </summary>
	void onAchievementUnlockedHandler (IncrementAchievementModel incrementAchievementModel, IncrementAchievementCondition achievementCondition) {
		achievementTitle.text = LocalizeFactory.GetText(incrementAchievementModel.getTitle);

		var achievementDesc = LocalizeFactory.GetText(incrementAchievementModel.getDescription).Replace("XXX", achievementCondition.getCondition.ToString());

		setNotif(achievementDesc);
		appearNotif(achievementDesc);
	}

	void setNotif (string achievementDescription) {
		this.achievementDescription.text = achievementDescription;
	}

	void appearNotif (string achievementDescription) {
		notifObj.gameObject.SetActive(true);

		// Starts 500 units above the resting position so the pop-up slides down into view.
		notifObj.anchoredPosition = new Vector2(notifObj.anchoredPosition.x, 500);

		// Slides in over 0.5 s, waits 2.5 s, slides back up over 0.5 s, then hides, so each pop-up
		// lasts about 3.5 s.
		// The last pop-up's sequence is killed, so its slide-out and hide do not run over this one.
		sequence.Kill();
		sequence = DOTween.Sequence();
		sequence.Append(notifObj.DOAnchorPos(new Vector2(notifObj.anchoredPosition.x, 0), .5f).SetEase(Ease.OutCirc))
		.OnPlay(() => { AudioManager.PlaySFX(AudioName.SFX_Achievement); })
		.Append(notifObj.DOAnchorPos(new Vector2(notifObj.anchoredPosition.x, 500), .5f).SetEase(Ease.OutCirc).SetDelay(2.5f)
			.OnComplete(() => { notifObj.gameObject.SetActive(false); }));
	}
}
