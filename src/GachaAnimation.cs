/*
 * Runs the gacha sequence's visuals and sounds in response to GachaState events. The handler
 * starts one coroutine per state, and each coroutine ends by raising the next state, so the chain
 * runs ReceiveCall, ShowBox, ShakeBox, ShowPrize and then EndGacha on its own. Tapping during the
 * first three of those states stops the coroutines and jumps to ShowPrize. Gacha sounds use their
 * own "SFX_GACHA" group, and currentActiveSound holds the one sound that a later step must stop.
 */
using UnityEngine;
using System.Collections;

public class GachaAnimation : OverridableMonoBehaviour
{
	public DG.Tweening.DOTweenAnimation WalkieTalkieDotweenAnimation;

	public GameObject PlayButton;
	public GameObject IdleButton;
	public GameObject speakEffect;
	public GameObject PrizeEffect;

	public UITweener WalkieTalkieUITween;
	public UITweener FlashTween;

	public GameObject GachaBox;

	private DarkTonic.MasterAudio.PlaySoundResult currentActiveSound;

	/// <summary>
	/// This separate group lets gacha sounds be muted or played independently of the main SFX
	/// group.
	/// </summary>
	private readonly string gachaAudioGroupName = "SFX_GACHA";

	IEnumerator Start()
	{
		playGachaSFX(AudioName.SFX_Gacha_OpeningScene);

		yield return new WaitForSeconds(0.5f);
		// The incoming-call sound is kept so that answering the call can stop it.
		currentActiveSound = playGachaSFX(AudioName.SFX_Gacha_IncomingCall);
	}

	public override void OnEnable()
	{
		// The base calls are kept alongside the event subscription.
		base.OnEnable();
		GameplayEventsManager.OnGachaStateChangeEvent += GameplayEventsManager_OnGachaStateChangeEvent;
	}

	public override void OnDisable()
	{
		base.OnDisable();
		GameplayEventsManager.OnGachaStateChangeEvent -= GameplayEventsManager_OnGachaStateChangeEvent;
	}

	//skip to the prize on tap
	public override void UpdateMe()
	{
		if (GachaManager.currentGachaState == GachaState.ReceiveCall || GachaManager.currentGachaState == GachaState.ShowBox || GachaManager.currentGachaState == GachaState.ShakeBox)
		{
			if (Input.GetMouseButtonDown(0))
			{
				// Stopping every coroutine keeps the running chain from raising later states after
				// the skip. Raising ShowPrize then starts the ShowPrize coroutine through the
				// handler, which ends in EndGacha.
				StopAllCoroutines();

				WalkieTalkieUITween.PlayForward();

				stopSFX(currentActiveSound);
				GameplayEventsManager.ChangeGachaState(GachaState.ShowPrize);
			}
		}
	}

	void GameplayEventsManager_OnGachaStateChangeEvent(GachaState gachaState)
	{
		switch (gachaState)
		{
			case GachaState.Intro:
				WalkieTalkieDotweenAnimation.DOPlay();
				break;
			case GachaState.ReceiveCall:
				StartCoroutine(ReceiveCall());
				break;
			case GachaState.ShowBox:
				StartCoroutine(ShowBox());
				break;
			case GachaState.ShakeBox:
				StartCoroutine(ShakeBox());
				break;
			case GachaState.ShowPrize:
				StartCoroutine(ShowPrize());
				break;
			default:
				break;
		}
	}

	/// <summary>
	/// This only acts in Idle, and Intro starts the walkie-talkie tween.
	/// </summary>
	public void OnAcceptButtonPressed()
	{
		if (GachaManager.currentGachaState == GachaState.Idle)
		{
			GameplayEventsManager.ChangeGachaState(GachaState.Intro);
		}
	}

	public void ShowSpeakEffect()
	{
		//if transition is active, then return
		if (StateManager.IsActiveUI)
		{
			return;
		}

		//if player rented tank, check their confirmation first
		if (GameData.currentRentedTankLives > 0)
		{
			var interactionNotif = FindObjectOfType<SelectionView>();

			//show a notification that player rented a tank, to lost it, they need to press yes
			interactionNotif.ShowView(CurrentTankShopView.notifLostTank, () =>
			{
				//if yes, then reset the rented tank and do gachapon
				RentTankManager.resetRentTank();
				doGacha();
			}, null);
		}
		else
		{
			doGacha();
		}
	}

	/// <summary>
	/// This swaps the buttons, stops the tween and the incoming-call sound, and raises ReceiveCall,
	/// where GachaManager deducts GachaPrice from the coins.
	/// </summary>
	void doGacha()
	{
		NGUITools.SetActive(PlayButton, false);
		NGUITools.SetActive(IdleButton, true);
		WalkieTalkieDotweenAnimation.DOKill();

		stopSFX(currentActiveSound);
		playGachaSFX(AudioName.SFX_Gacha_AnswerCall);
		GameplayEventsManager.ChangeGachaState(GachaState.ReceiveCall);
	}

	IEnumerator ReceiveCall()
	{
		// The rotation is reset because DOKill leaves the walkie-talkie at whatever angle the
		// tween had reached.
		WalkieTalkieDotweenAnimation.transform.eulerAngles = Vector3.zero;

		// Three 0.25 s flashes with 0.15 s gaps, a 1 s pause and a 0.25 s tween take 2.3 s before
		// ShowBox is raised.
		playGachaSFX(AudioName.SFX_Gacha_Talk);

		speakEffect.SetActive(true);

		yield return new WaitForSeconds(0.25f);
		speakEffect.SetActive(false);

		yield return new WaitForSeconds(0.15f);
		speakEffect.SetActive(true);

		yield return new WaitForSeconds(0.25f);
		speakEffect.SetActive(false);

		yield return new WaitForSeconds(0.15f);
		speakEffect.SetActive(true);

		yield return new WaitForSeconds(0.25f);
		speakEffect.SetActive(false);

		yield return new WaitForSeconds(1f);

		WalkieTalkieUITween.PlayForward();
		yield return new WaitForSeconds(0.25f);
		GameplayEventsManager.ChangeGachaState(GachaState.ShowBox);
	}

	IEnumerator ShowBox()
	{
		GachaBox.SetActive(true);
		playGachaSFX(AudioName.SFX_Gacha_BoxFall);

		yield return new WaitForSeconds(0.5f);
		GameplayEventsManager.ChangeGachaState(GachaState.ShakeBox);
	}

	IEnumerator ShakeBox()
	{
		//shaking box
		currentActiveSound = playGachaSFX(AudioName.SFX_Gacha_BoxBounce);
		// The bounce sound is stored so it can be stopped after one second, just before the open
		// sound plays.
		GachaBox.GetComponent<UI2DSpriteAnimation>().Play();

		yield return new WaitForSeconds(1f);

		//show sound
		stopSFX(currentActiveSound);
		playGachaSFX(AudioName.SFX_Gacha_BoxOpen);

		GameplayEventsManager.ChangeGachaState(GachaState.ShowPrize);
	}

	IEnumerator ShowPrize()
	{
		// The tank is revealed 0.5 s in, and EndGacha makes GachaManager.SetData save the prize.
		yield return new WaitForSeconds(0.2f);

		playGachaSFX(AudioName.SFX_Gacha_BoxExplode);
		yield return new WaitForSeconds(0.1f);

		FlashTween.PlayForward();
		yield return new WaitForSeconds(0.2f);

		playGachaSFX(AudioName.SFX_Gacha_ShowTank);
		PrizeEffect.SetActive(true);
		GachaBox.SetActive(false);

		GameplayEventsManager.ChangeGachaState(GachaState.EndGacha);
	}

	/// <summary>
	/// gacha audio are called a lot, aside from bgm/sfx, so need to create additional goups for gacha audio
	/// </summary>
	/// <returns>The gacha SF.</returns>
	/// <param name="value">Value.</param>
	DarkTonic.MasterAudio.PlaySoundResult playGachaSFX(AudioName value)
	{
		// Returns null when the gacha group is muted, and stopSFX ignores that null. Variation
		// names come from the enum's ToString, not from GameData.audioNameAsString.
		if (DarkTonic.MasterAudio.MasterAudio.GrabGroup(gachaAudioGroupName).isMuted)
		{
			return null;
		}

		return DarkTonic.MasterAudio.MasterAudio.PlaySound(gachaAudioGroupName, 1, 1, 0f, value.ToString());
	}

	void stopSFX(DarkTonic.MasterAudio.PlaySoundResult targetAudio)
	{
		if (targetAudio != null)
		{
			targetAudio.ActingVariation.Stop();
		}
	}

	public void OnNextButtonPressed()
	{
		// Like ShowSpeakEffect, this ignores presses while a transition UI is active.
		if (StateManager.IsActiveUI)
		{
			return;
		}

		TransitionManager.instance.SceneTransition(SceneId.GameScene);
	}
}
