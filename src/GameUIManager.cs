/*
 * Drives the in-game NGUI overlay from gameplay events and per-frame input. OnEnable subscribes to
 * GameplayEventsManager, and HandleOnGameStateChangeEvent shows or hides the HUD, pause, loadout,
 * game-over and result panels for each GameplayState, delaying hides and shows with coroutines.
 * UpdateMe runs the death and loadout countdowns, which finger taps shorten, and maps the Escape
 * key to pause, resume, closing the loadout or closing the share panel. Button handlers guard
 * against open UI, active transitions or the prize result, then move the game forward by raising
 * state changes through GameplayEventsManager.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DarkTonic.CoreGameKit;
using I2.Loc;
using UnityEngine.UI;

public class GameUIManager : OverridableMonoBehaviour
{
	public UILabel gameOverCountdown;
	public UILabel loadoutCountDown;
	public UILabel inGameScore;
	public UILabel inGameCoin;
	public UITweener NukeEffect;

	[Space(15)]
	public GameObject GameOverScreen;
	public GameObject ResultScreen;
	public GameObject reviveAdsButton;
	public GameObject reviveCoinButton;
		
	[Space(15)]
	public UITweener PlayButton;
	public UITweener PauseButton;
	public UITweener GameHUD;

	[Space(5)]
	public UITweener PauseFrame;
	public UITweener PauseBG;
	public UITweener LoadOutBox;
	public UITweener TipsTween;

	[Space(5)]
	public UITweener ScreenshotFrame;
	public TweenScale ScreenshotTweenScale;
	public GameObject ScreenshotObject;
	public GameObject LocalAdsObject;

	[Space(15)]
	public UILabel ReviveCoinsLabel;
	public GameObject JapanTitle;

	private Button UIPlayButton;

	/// <summary>
	/// Seconds left on the death screen before the game moves to End; kept between 0 and 7 and
	/// shown floored in gameOverCountdown.
	/// </summary>
	private float countdown = 7;
	/// <summary>
	/// Starts at 7, but UpdateMe clamps it to 0..5 after its first LoadOut frame, so the loadout
	/// countdown shows at most 5.
	/// </summary>
	private float loadoudTimer = 7;
	/// <summary>
	/// True while the app is unfocused or a revive ad has been requested. It freezes the death
	/// countdown and makes ReviveAdsButtonPressed ignore repeat presses.
	/// </summary>
	private bool isReviveVideoPlaying;
	public TweenAlpha NotEnoughCoinTween;

	/// <summary>
	/// The labels are filled once from GameData here; after that, only the coin and score handlers
	/// refresh them. GameObject.Find needs an active object named "UIPlayButton" that has a Button
	/// component, or the GetComponent call fails.
	/// </summary>
	void Start()
	{
		ReviveCoinsLabel.text = GameData.RevivePrice.ToString();
		inGameCoin.text = ((int)GameData.Coin).ToString ();

		UIPlayButton = GameObject.Find ("UIPlayButton").GetComponent<Button> ();
	}

	/// <summary>
	/// Every subscription here has a matching removal in OnDisable; keep the two lists paired so a
	/// disabled manager gets no events.
	/// </summary>
	public override void OnEnable()
	{
		base.OnEnable();

		UIEventManager.onViewState += UIEventManager_onViewState;

		GameplayEventsManager.OnGameStateChangeEvent += this.HandleOnGameStateChangeEvent;
		GameplayEventsManager.OnPowerUpUsedEvent += this.HandleOnPowerUpUsedEvent;
		GameplayEventsManager.OnScoreChangeEvent += GameplayEventsManager_OnScoreChangeEvent;
		GameplayEventsManager.OnCoinChangeEvent += GameplayEventsManager_OnCoinChangeEvent;
		GameplayEventsManager.OnDistanceChangeEvent += GameplayEventsManager_OnDistanceChangeEvent;
	}

	public override void OnDisable()
	{
		base.OnDisable();

		UIEventManager.onViewState -= UIEventManager_onViewState;

		GameplayEventsManager.OnGameStateChangeEvent -= this.HandleOnGameStateChangeEvent;
		GameplayEventsManager.OnPowerUpUsedEvent -= this.HandleOnPowerUpUsedEvent;
		GameplayEventsManager.OnScoreChangeEvent -= GameplayEventsManager_OnScoreChangeEvent;
		GameplayEventsManager.OnCoinChangeEvent -= GameplayEventsManager_OnCoinChangeEvent;
		GameplayEventsManager.OnDistanceChangeEvent -= GameplayEventsManager_OnDistanceChangeEvent;
	}

	/// <summary>
	/// Coin events carry a change, not a total. The handler applies it through GameController and
	/// then shows the truncated GameData.Coin, so negative values such as a revive price spend
	/// coins.
	/// </summary>
	void GameplayEventsManager_OnCoinChangeEvent (int coin)
	{
		GameController.AddCoin (coin);
		inGameCoin.text = ((int)GameData.Coin).ToString ();
	}

	void GameplayEventsManager_OnScoreChangeEvent (int score)
	{
		GameController.AddScore (score);
		inGameScore.text = ((int)GameData.Score).ToString ();
	}

	/// <summary>
	/// Distance is only passed to GameController here; no label shows it.
	/// </summary>
	void GameplayEventsManager_OnDistanceChangeEvent (int distance)
	{
		GameController.AddDistance (distance);
	}

	private void UIEventManager_onViewState(UIState uiState)
	{

	}

	/// <summary>
	/// The nuke flash plays only for the Nuclear power-up during Play. ResetToBeginning lets the
	/// tween restart even if an earlier flash has not finished.
	/// </summary>
	private void HandleOnPowerUpUsedEvent(PowerUpType powerUpType)
	{
		if(powerUpType == PowerUpType.Nuclear)
		{
			if(GameController.currentGameState == GameplayState.Play)
			{
				this.NukeEffect.ResetToBeginning();
				this.NukeEffect.PlayForward();
			}
		}
	}

	public override void UpdateMe()
	{
		// JapanTitle is hidden only when the language is exactly "ENGLISH" and shown for any other
		// language.
		if(GameController.currentGameState == GameplayState.MainMenu)
		{
			if (I2.Loc.LocalizationManager.CurrentLanguage == "ENGLISH")
			{
				NGUITools.SetActive (JapanTitle, false);
			} else {
				NGUITools.SetActive (JapanTitle, true);
			}
		}
		else if(GameController.currentGameState == GameplayState.Dead)
		{
			// Forces normal time speed, so the scaled Time.deltaTime below is not zero and the
			// death countdown advances.
			Time.timeScale = 1;

			if(!isReviveVideoPlaying)
			{
				// For example, starting at 7, after 2.4 seconds the value is 4.6 and the label
				// reads 4; each new touch takes one more second off.
				this.countdown -= Time.deltaTime;
				this.gameOverCountdown.text = Mathf.FloorToInt(countdown).ToString();

				if(Input.touchCount > 0)
				{
					if(Input.GetTouch(0).phase == TouchPhase.Began)
					{
						this.countdown -= 1;
					}
				}

				// Reaching zero raises End, which hides the game-over screen and shows results.
				if(this.countdown <= 0)
				{
					GameplayEventsManager.ChangeGameState(GameplayState.End);
				}

				// The clamp keeps the value from going below 0 after the subtractions above.
				this.countdown = Mathf.Clamp(this.countdown, 0, 7);
			}
		}
		else if(GameController.currentGameState == GameplayState.LoadOut)
		{
			// Escape skips the rest of the countdown and, through the return, the pause toggle at
			// the end of UpdateMe.
			if (Input.GetKeyDown (KeyCode.Escape)) {

				CloseLoadOut ();
				return;
			}

			this.loadoudTimer -= Time.deltaTime;
			this.loadoutCountDown.text = Mathf.FloorToInt(this.loadoudTimer).ToString();

			if(Input.touchCount > 0)
			{
				if(Input.GetTouch(0).phase == TouchPhase.Began)
				{
					this.loadoudTimer -= 1;
				}
			}

			// The loadout closes once the value drops below 1, so the label never stays on 0.
			if(this.loadoudTimer < 1)
			{
				CloseLoadOut();
			}

			this.loadoudTimer = Mathf.Clamp(this.loadoudTimer, 0, 5);
		} else if (GameController.currentGameState == GameplayState.End) {
			// In End, Escape closes the screenshot share panel instead of toggling pause.
			if (Input.GetKeyDown (KeyCode.Escape)) {
				OnCancelSharePressed ();
				return;
			}
		}

		// In Play and Pause, Escape toggles between the two states; it does nothing in other
		// states.
		if (Input.GetKeyDown (KeyCode.Escape)) {

			if (GameController.currentGameState == GameplayState.Play) {
				GameplayEventsManager.ChangeGameState (GameplayState.Pause);
			} else if (GameController.currentGameState == GameplayState.Pause) {
				GameplayEventsManager.ChangeGameState (GameplayState.Play);
			}
		}
	}

	private void OnApplicationFocus (bool focusStatus)
	{
		// Losing focus freezes the death countdown and pauses only if the game is in Play.
		// Regaining focus clears the flag, and with it any pending ad-revive block.
		if (focusStatus == false) {
			isReviveVideoPlaying = true;

			//clear
			GC.Collect();

			this.PauseButtonPressed();
		}
		else {
			isReviveVideoPlaying = false;
		}
	}

	/// <summary>
	/// LocalAdsObject is shown only in the Pause and Dead states.
	/// </summary>
	private void HandleOnGameStateChangeEvent(GameplayState state)
	{
		switch(state)
		{
		case GameplayState.MainMenu:
			NGUITools.SetActive(this.PauseFrame.gameObject, false);
			NGUITools.SetActive(this.PauseBG.gameObject, false);
			NGUITools.SetActive (LocalAdsObject, false);
			break;
		case GameplayState.LoadOut:
			NGUITools.SetActive (LocalAdsObject, false);
			this.ToogleLoadoutBox(true);
			this.ShowGameScreen(true);
			break;
		case GameplayState.Play:
			NGUITools.SetActive (LocalAdsObject, false);
			this.StartCoroutine(this.ShowTips());
			this.ToogleLoadoutBox(false);
			this.GameOverScreen.SetActive(false);
			this.ShowGameScreen(true);
			this.ShowPauseScreen(false);
			break;
		case GameplayState.Pause:
			NGUITools.SetActive (LocalAdsObject, true);
			this.ShowGameScreen(false);
			this.ShowPauseScreen(true);
			break;
		case GameplayState.Dead:
			NGUITools.SetActive (LocalAdsObject, true);
			this.ShowGameOverScreen();
			break;
		case GameplayState.End:
			NGUITools.SetActive (LocalAdsObject, false);
			// End starts a 1.5 second time transition and swaps the game-over screen for the
			// result screen at once.
			TransitionManager.instance.TimeTransition (1.5f);

			this.GameOverScreen.SetActive(false);
			this.ResultScreen.SetActive(true);
			break;
		}
	}

	/// <summary>
	/// When shown, the box is activated first and its tween plays after 1 second. When hidden, the
	/// tween reverses and the object is deactivated 2 seconds later.
	/// </summary>
	private void ToogleLoadoutBox(bool isShow)
	{
		if(isShow)
		{
			NGUITools.SetActive(this.LoadOutBox.gameObject, true);
			this.StartCoroutine(this.delayForward(this.LoadOutBox, 1));
		}
		else
		{
			this.StartCoroutine(this.delayNonActive(this.LoadOutBox, 2, false));
		}
	}

	private void ShowPauseScreen(bool isShow)
	{
		if(isShow)
		{
			// Stops every coroutine on this behaviour, including a pending delayNonActive from an
			// earlier resume. Without this, pausing again within 0.5 seconds would deactivate the
			// pause frame just after it appears.
			this.StopAllCoroutines();

			NGUITools.SetActive(this.PauseFrame.gameObject, true);
			NGUITools.SetActive(this.PauseBG.gameObject, true);

			this.PauseBG.PlayForward();
			this.PauseFrame.PlayForward();
		}
		else
		{
			this.StartCoroutine(this.delayNonActive(this.PauseFrame, 0.5f, false));
			this.StartCoroutine(this.delayNonActive(this.PauseBG, 0.25f, false));
		}
	}

	private void ShowGameScreen(bool isShow)
	{
		if(isShow)
		{
			// The play button tween plays forward and the button is deactivated 1 second later,
			// while the pause button and HUD tween in.
			this.StartCoroutine(this.delayNonActive(this.PlayButton, 1, true));
			this.PauseButton.PlayForward();
			this.GameHUD.PlayForward();
		}
		else
		{
			this.PauseButton.PlayReverse();
		}
	}

	private void ShowGameOverScreen()
	{
		// Shows the ad revive button only when AdsManager reports a video ready; otherwise shows
		// the coin revive button. The game-over panel appears 1 second later.
		if (AdsManager.IsVideoReady) {
			NGUITools.SetActive(this.reviveAdsButton, true);
		} else {
			NGUITools.SetActive(this.reviveCoinButton, true);
		}

		this.StartCoroutine(this.delayScreen(GameOverScreen, 1));
	}

	/// <summary>
	/// Uses WaitForSeconds, which follows Time.timeScale: tips fade in 1.5 seconds after Play, stay
	/// 3 seconds, fade out, then deactivate 1 second later.
	/// </summary>
	private IEnumerator ShowTips()
	{
		yield return new WaitForSeconds(1.5f);

		this.TipsTween.PlayForward();

		yield return new WaitForSeconds(3f);

		this.TipsTween.PlayReverse();

		yield return new WaitForSeconds(1f);

		NGUITools.SetActive(this.TipsTween.gameObject, false);
	}

	/// <summary>
	/// Plays the tween forward after a delay from CoroutineUtil.WaitForRealSeconds; used for the
	/// loadout box.
	/// </summary>
	private IEnumerator delayForward(UITweener tweenObject, float delay)
	{
		yield return StartCoroutine(CoroutineUtil.WaitForRealSeconds(delay));

		tweenObject.PlayForward();
	}

	/// <summary>
	/// Starts the tween at once in the given direction, then deactivates its object after the
	/// delay, so the delay should cover the tween's length.
	/// </summary>
	private IEnumerator delayNonActive(UITweener tweenObject, float delay, bool isForward = false)
	{
		if(isForward)
		{
			tweenObject.PlayForward();
		}
		else
		{
			tweenObject.PlayReverse();
		}

		yield return StartCoroutine(CoroutineUtil.WaitForRealSeconds(delay));

		NGUITools.SetActive(tweenObject.gameObject, false);
	}

	private IEnumerator delayScreen(GameObject screenObject, float delay)
	{
		yield return StartCoroutine(CoroutineUtil.WaitForRealSeconds(delay));

		screenObject.SetActive(true);
	}

	/// <summary>
	/// Used by the Escape key, the loadout timer and the UI; it raises Play only if the game is not
	/// already in Play.
	/// </summary>
	public void CloseLoadOut()
	{
		if(GameController.currentGameState != GameplayState.Play)
		{
			GameplayEventsManager.ChangeGameState(GameplayState.Play);
		}
	}

	public void MainMenuPressed()
	{
		// Ignored while another UI state is active or a transition is running.
		if(StateManager.IsActiveUI || TransitionManager.instance.isTransitionActive)
		{
			return;
		}

		UIPlayButton.enabled = false;

		if (GameController.currentGameState == GameplayState.MainMenu)
		{
			// Matches LoadOutManager's check on LoadoutPrice[0], so the loadout opens only when
			// its randomizer will run. Otherwise play starts directly. A screenshot event is
			// raised in both cases.
			if(GameData.Coin >= GameData.LoadoutPrice[0])
			{
				GameplayEventsManager.ChangeGameState(GameplayState.LoadOut);
			}
			else
			{
				GameplayEventsManager.ChangeGameState(GameplayState.Play);
			}

			GameplayEventsManager.TakeScreenshot();
		}
	}

	public void PauseButtonPressed()
	{
		if(GameController.currentGameState == GameplayState.Play)
		{
			GameplayEventsManager.ChangeGameState(GameplayState.Pause);
		}
	}

	public void ResumeButtonPressed()
	{
		if(GameController.currentGameState != GameplayState.Play)
		{
			GameplayEventsManager.ChangeGameState(GameplayState.Play);
		}
	}

	public void HomeButtonPressed()
	{
		// Outside Play, raises Play before reloading the game scene so that state handlers, such
		// as the pause-screen hide, run first.
		if(GameController.currentGameState != GameplayState.Play)
		{
			GameplayEventsManager.ChangeGameState(GameplayState.Play);
		}

		TransitionManager.instance.SceneTransition (SceneId.GameScene);
	}

	public void ReviveButtonPressed()
	{
		// Revival is a player-state event and is raised only when the game is not in Play.
		if(GameController.currentGameState != GameplayState.Play)
		{
			GameplayEventsManager.ChangePlayerState (PlayerState.Revive);
		}
	}

	public void OnRetryButtonPressed()
	{
		if(StateManager.IsActiveUI)
		{
			return;
		}

		// Retry is blocked while other UI is active, during Play and while the result screen shows
		// a prize.
		if(GameController.currentGameState == GameplayState.Play)
		{
			return;
		}

		if(ResultManager.CurrentResultState == ResultState.Prize)
		{
			return;
		}

		TransitionManager.instance.SceneTransition (SceneId.GameScene);
	}

	public void ShowScreenshot()
	{
		if(StateManager.IsActiveUI)
		{
			return;
		}

		if(ResultManager.CurrentResultState == ResultState.Prize)
		{
			return;
		}

		ScreenshotObject.SetActive (true);
		ScreenshotFrame.PlayForward ();
		ScreenshotTweenScale.PlayForward ();
	}

	public void OnCancelSharePressed()
	{
		if(StateManager.IsActiveUI)
		{
			return;
		}

		ScreenshotObject.SetActive (false);
		ScreenshotFrame.ResetToBeginning();
		ScreenshotTweenScale.ResetToBeginning ();
	}

	public void OnGachaButtonPressed()
	{
		if(StateManager.IsActiveUI)
		{
			return;
		}

		if(ResultManager.CurrentResultState == ResultState.Prize)
		{
			return;
		}

		if(GameData.Coin >= GameData.GachaPrice)
		{
			TransitionManager.instance.SceneTransition (SceneId.GachaScene);
		}
	}

	public void ReviveAdsButtonPressed()
	{
		// The flag blocks a second press until the ad callback or a focus return clears it.
		if(isReviveVideoPlaying)
		{
			return;
		}

		GameplayEventsManager.ShowVideoAds (VideoSourceType.ContinuePlaying);

		// The callback's completed value is not read; any callback revives the player through
		// reviveWithAds.
		AdsManager.ShowVideoAds(null, completed=>{
			reviveWithAds();
		});

		isReviveVideoPlaying = true;
	}

	void reviveWithAds()
	{
		isReviveVideoPlaying = false;

		ReviveButtonPressed ();
	}

	public void ReviveCoinButtonPressed()
	{
		NotEnoughCoinTween.ResetToBeginning ();

		// The tween is reset every press and plays only when coins are short. Otherwise the price
		// is spent through ChangeCoin, which this class's own coin handler applies, and the player
		// is revived.
		if (GameData.Coin < GameData.RevivePrice) {
			NotEnoughCoinTween.PlayForward ();
		}

		if (GameData.Coin >= GameData.RevivePrice) {

			GameplayEventsManager.ChangeCoin (-GameData.RevivePrice);

			this.ReviveButtonPressed ();
		}
	}
}
