/*
 * Shows an achievement banner whenever DummyEvent.Achievement raises onAppearAchievement. The
 * handler fills the title and description labels, then runs a coroutine that activates the box,
 * plays the tween forward with a sound, reverses it after 1.5 seconds and hides the box 3 seconds
 * after that. The subscription exists only between OnEnable and OnDisable, and Awake starts the
 * box hidden.
 */
using System.Collections;
using UnityEngine;

public class AchievementNotificationListener : MonoBehaviour
{
	public UITweener AchievementTween;
	public UILabel AchievementTitle;
	public UILabel AchievementDesc;	
	public GameObject achievementBox;
	
	void Awake ()
	{
		NGUITools.SetActive(achievementBox, false);
	}

	public void OnEnable ()
	{
		DummyEvent.Achievement.onAppearAchievement += HandleAppearAchievementHandler;	
	}

	public void OnDisable ()
	{
		DummyEvent.Achievement.onAppearAchievement -= HandleAppearAchievementHandler;
	}

	private void HandleAppearAchievementHandler(IncrementAchievementModel incrementAchievementModel, IncrementAchievementCondition achievementCondition)
	{
		AchievementTitle.text = incrementAchievementModel.getTitle;	
		// The description is a format string whose {0} placeholder, if present, takes the
		// condition value; for example "Run {0} m" with condition 500 gives "Run 500 m".
		AchievementDesc.text = string.Format(incrementAchievementModel.getDescription, achievementCondition.getCondition.ToString());	
		// A banner still showing is cut short, so its reverse and hide do not run over this one.
		StopAllCoroutines();
		StartCoroutine(ToggleAchievement());	
	}

	private IEnumerator ToggleAchievement()
	{		
		NGUITools.SetActive(achievementBox, true);
		
		yield return new WaitForEndOfFrame();

		AchievementTween.ResetToBeginning();
		AchievementTween.PlayForward();
		DarkTonic.MasterAudio.MasterAudio.PlaySoundAndForget(GameData.stringAudioTypeFromEnum[(int)SourceType.SFX], 1f, 1f, 0f, GameData.audioNameAsString[AudioName.SFX_Achievement]);
		
		yield return new WaitForSeconds(1.5f);

		AchievementTween.PlayReverse();
		
		yield return new WaitForSeconds(3f);
		
		NGUITools.SetActive(achievementBox, false);
	}
}
