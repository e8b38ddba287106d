/*
 * Runs the end-of-run result screen. Enabling the screen fills in score, coin and distance labels,
 * records new high score or distance, and then animates a progress bar toward the current distance
 * mission. SetProgress recurses once per completed mission, showing a prize box and granting a
 * stage or coins until the remaining distance no longer fills a mission. Then it sets the GameOver
 * state, raises OnProgressBarDoneEvent and reveals the buttons. The button handlers ignore input
 * while CurrentResultState is Prize.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using DG.Tweening;
using DarkTonic.MasterAudio;

public class ResultManager : MonoBehaviour
{
	public delegate void OnProgressBarDone();
	/// <summary>
	/// Raised only after the bar stops short of a mission target, once all completed missions have
	/// been shown.
	/// </summary>
	public static event OnProgressBarDone OnProgressBarDoneEvent;

	public UISlider ProgressValue;

	/// <summary>
	/// Distance still to be added to the bar. When a mission completes, the overflow carries into
	/// the next mission.
	/// </summary>
	private float deltaScore = 0;

	public UILabel resultScore;
	public UILabel resultCoin;
	public UILabel progressionScore;

	public UILabel resultDistance;

	public TweenScale resultDistanceTween;
	public TweenScale resultCoinTween;

	public GameObject NewHighScoreNotification;
	public GameObject NewLongestDistanceNotification;

	private float bonusCoin;

	private Tween ProgressTween;

	public UIGrid InnerGrid;
	public GameObject KadosakuButton;
	public GameObject VideoAdsButton;
	public GameObject GachaButtonOn;
	public GameObject GachaButtonOff;
	public GameObject AchievementButton;
	public GameObject ShareButton;
	public GameObject ContinueButton;

	public Transform PrizeSpriteOnResultScren;
	public Transform PrizeBox;
	public UISprite PrizeBoxSprite;
	public TweenAlpha ResultScreenFlashEffect;
	public GameObject Confetti;

	public GameObject NewCoins;

	public static ResultState CurrentResultState;

	public GameObject GameOverImage;
	public GameObject NewStagePrize;

	private PlaySoundResult thisSoundResult;
	
	/// <summary>
	/// Once a rewarded video has finished, the video button stays hidden for the rest of this
	/// screen.
	/// </summary>
	private bool videoAdsEnded;

	/// <summary>
	/// These say which prize the mission that just completed gives. They are set just before
	/// ShowPrizeBox reads them.
	/// </summary>
	private bool isGetStage;
	private bool isGetCoin;
	/// <summary>
	/// Start value for the coin count-up tween.
	/// </summary>
	float currentResultCoin = 0;


	private void notifyProgressBarDone()
	{

		if(OnProgressBarDoneEvent != null)
		{
			OnProgressBarDoneEvent();
		}
	}
	private void Start()
	{
		videoAdsEnded = false;
		CurrentResultState = ResultState.Idle;
	}

	private void OnEnable()
	{
		AudioManager.StopAllSFX();
		
		// The bar is a fraction of the current target. For example, 300 progress on a 1000 target
		// starts the bar at 0.3.
		ProgressValue.value = (float)GameData.lastProgress / GameData.scoreMission[(int)GameData.scoreIteration];

		deltaScore = (int)GameData.LastSessionDistance;
		// The label shows the meters left to the target. In that example it shows 700.
		UpdateProgressionScore((GameData.scoreMission[(int)GameData.scoreIteration] - (float)GameData.lastProgress).ToString());

		// This subscription is paired with the removal in OnDisable so the handler does not stack
		// across openings.
		GameplayEventsManager.OnCoinChangeEvent += HandleOnCoinChange;
		// The result starts as soon as the result screen opens.
		StartResult();
	}

	private void OnDisable()
	{
		GameplayEventsManager.OnCoinChangeEvent -= HandleOnCoinChange;
	}

	private void HandleOnCoinChange(int coin)
	{
		SetCoin((int)GameData.Coin);
	}

	public void StartResult()
	{
		GameOverImage.SetActive(false);
		StartCoroutine(delayMethod());
	}

	private IEnumerator delayMethod()
	{


		// Both values are truncated before comparing, so 120.9 against 120 is not a new high
		// score.
		if((int)GameData.Score > (int)GameData.HighScore)
		{
			GameData.HighScore = GameData.Score;
			NewHighScoreNotification.SetActive(true);
		}

		if((int)GameData.LastSessionDistance > (int)GameData.LongestDistance)
		{
			GameData.LongestDistance = GameData.LastSessionDistance;
			NewLongestDistanceNotification.SetActive(true);
		}
		
		SetCoin((int)GameData.Coin);
		SetScore((int)GameData.Score);
		SetDistance((int)GameData.LastSessionDistance);
		// The counters are shown before the progress bar starts.
		yield return new WaitForSeconds(1.5f);
		StartCoroutine(SetProgress ());
	}

	private IEnumerator SetProgress()
	{
		bool IsGet;
		float newValue;
		// Example: 800 progress, 500 delta and a 1000 target. The target is reached, so 300
		// carries over and progress resets to 0. Otherwise, for example 200 progress and 500
		// delta, progress is stored as 700.
		if((float)GameData.lastProgress + deltaScore >= GameData.scoreMission[(int)GameData.scoreIteration])
		{
			deltaScore = (float)GameData.lastProgress + deltaScore - GameData.scoreMission[(int)GameData.scoreIteration];
			newValue = GameData.scoreMission[(int)GameData.scoreIteration];
			GameData.lastProgress = 0;
			IsGet = true;
		}
		else{
			newValue = deltaScore + (float)GameData.lastProgress;
			GameData.lastProgress = newValue;
			IsGet = false;
		}
		// The tween is speed-based, so the duration argument acts as one bar unit per second, and
		// a full bar takes about one second.
		ProgressTween = DOTween.To(x => SetProgress(x), ProgressValue.value, newValue/GameData.scoreMission[(int)GameData.scoreIteration], 1)
			.SetEase(Ease.Linear)
				.SetSpeedBased(true)
				.OnUpdate(delegate{
				// The bar fraction is converted back to meters each tween step so the
				// remaining-distance label counts down.
				SetProgressionScore(ProgressValue.value * GameData.scoreMission[(int)GameData.scoreIteration]);
			});

		yield return ProgressTween.WaitForCompletion();
			
		if(IsGet)
		{
			isGetCoin = false;
			isGetStage = false;

			GameData.scoreIteration++;

			// Past the last mission, the index stays on the last one and the prize becomes coins.
			// Any earlier mission gives a new stage.
			if((int)GameData.scoreIteration > GameData.scoreMission.Length-1)
			{
				
				GameData.scoreIteration = GameData.scoreMission.Length - 1;
				isGetCoin = true;
			}
			else
			{
				isGetStage = true;
			}

			// The small prize icon shrinks away while the prize box plays. ShowPrizeBox scales it
			// back to one.
			Sequence prizeBoxSequence = DOTween.Sequence();
			prizeBoxSequence.Append(PrizeSpriteOnResultScren.DOScaleX(0.25f, 0.05f))
						.Append(PrizeSpriteOnResultScren.DOScaleY(0f, 0.05f));
			
			yield return StartCoroutine(ShowPrizeBox());
			UpdateProgressionScore(GameData.scoreMission[(int)GameData.scoreIteration].ToString());
			ProgressValue.value = 0;
			// The bar and label restart at zero for the next mission, and the carried deltaScore
			// is applied by recursing.
			StartCoroutine(SetProgress());
		}
		else
		{
			yield return new WaitForSeconds(1f);
			// The run is over once its result has been counted.
			GameplayEventsManager.ChangeGameState(GameplayState.GameOver);
			notifyProgressBarDone();
			StartCoroutine(ShowAllButton());
		}
	}

	private IEnumerator playBounceSound()
	{
		yield return new WaitForSeconds(1.25f);
		// The handle is kept so ShowPrizeBox can stop this sound after the shake.
		thisSoundResult = AudioManager.PlaySFX(AudioName.SFX_ResultBoxBounce);
	}

	private IEnumerator ShowPrizeBox()
	{
		
		PrizeBoxSprite.spriteName = "get prize_01";
		Sequence prizeBoxSequence = DOTween.Sequence();
		// The box pops on each axis, then shakes. Its sprite switches to the open frame only after
		// the sequence completes.
		prizeBoxSequence.Append(PrizeBox.DOScaleX(1.5f, 0.05f).OnComplete(delegate{PrizeBox.DOScaleX(1, 0.05f);}))
			.Append(PrizeBox.DOScaleY(1.5f, 0.05f).OnComplete(delegate{PrizeBox.DOScaleY(1, 0.05f);}))
				.Append(PrizeBox.DOShakeScale(1.5f, 1,10,50).SetDelay(0.5f).SetEase(Ease.Linear));

		StartCoroutine(playBounceSound());
		yield return prizeBoxSequence.WaitForCompletion();

		PrizeBox.DOShakeScale(0.1f, 1, 10, 50).SetEase(Ease.Linear);
		
		yield return new WaitForSeconds(0.05f);

		PrizeBoxSprite.spriteName = "get prize_02";

		AudioManager.StopSFX(thisSoundResult);

		if(isGetCoin)
		{
			// prizeMission is read at the index that was already advanced or clamped.
			StartCoroutine(TweenCoinParticle(GameData.prizeMission[(int)GameData.scoreIteration]));
		}
		else if(isGetStage)
		{
			StartCoroutine(TweenNewStage());
		}
		
		yield return new WaitForSeconds(2f);

		DOTween.Sequence()
			.Append(PrizeBox.DOScaleX(0.1f, 0.1f))
			.Append(PrizeBox.DOScaleY(0,0.1f).SetDelay(0.05f));

		Confetti.SetActive(false);
		PrizeSpriteOnResultScren.DOScale(Vector3.one, 0.5f);
		ResultScreenFlashEffect.ResetToBeginning();
		ResultScreenFlashEffect.PlayForward();

		yield return new WaitForSeconds(0.5f);

		PrizeBoxSprite.spriteName = "get prize_01";
		
	}


	private void UpdateProgressionScore(string value)
	{
		progressionScore.text = value;
		// An empty value stays empty, with no unit suffix added.
		if(value != string.Empty) 
			progressionScore.text += " M";
	}
	
	private void SetProgressionScore(float value)
	{
		// This sound plays on every bar tween update.
		AudioManager.PlaySFX(AudioName.SFX_ResultProgress);
		float resultMaxDist = GameData.scoreMission[(int)GameData.scoreIteration] - value;

		UpdateProgressionScore(Mathf.RoundToInt(resultMaxDist).ToString());

		resultDistanceTween.ResetToBeginning();
		resultDistanceTween.Play();
		// Once the target is reached, the label is cleared instead of showing zero or a negative
		// number.
		if(resultMaxDist <= 0)
		{
			UpdateProgressionScore(string.Empty);
		}

	}
	
	private IEnumerator TweenNewStage()
	{
		// The Prize state blocks the button handlers until this coroutine finishes.
		CurrentResultState = ResultState.Prize;

		NGUITools.SetActive(NewStagePrize, true);
		Confetti.SetActive(true);
		AudioManager.PlaySFX(AudioName.SFX_ResultPrizeOpen);
		
		
		yield return new WaitForSeconds(1f);

		// The new iteration index is cast directly to EnvironmentName to choose the unlocked
		// environment.
		GameData.currentEnvironment = (EnvironmentName)(int)GameData.scoreIteration;

		yield return new WaitForSeconds(1.5f);

		NGUITools.SetActive(NewStagePrize, false);
		Confetti.SetActive(false);

		CurrentResultState = ResultState.Idle;
	}
	
	private IEnumerator TweenCoinParticle(int prizeValue)
	{
		CurrentResultState = ResultState.Prize;
		
		Confetti.SetActive(true);
		NewCoins.SetActive(true);
		
		AudioManager.PlaySFX(AudioName.SFX_ResultPrizeOpen);

		yield return new WaitForSeconds(1f);

		// The start value is captured before ChangeCoin, so the label counts up from the old total
		// to the old total plus the prize.
		currentResultCoin = (int)GameData.Coin;
		TweenCoins(currentResultCoin + prizeValue);
		GameplayEventsManager.ChangeCoin(prizeValue);

		yield return new WaitForSeconds(1.5f);
		
		Confetti.SetActive(false);
		NewCoins.SetActive(false);

		CurrentResultState = ResultState.Idle;
	}
	
	private void TweenScore (float value)
	{
		DOTween.To(x => SetScore(x), value, 0, 0.5f);
	}

	private void TweenCoins(float value)
	{
		// Each update replays the label pop and sound. On completion the target becomes the next
		// tween's start.
		DOTween.To(x => SetCoin(x), currentResultCoin, value, 0.5f).OnUpdate(AnimateCoinLabel)
			.OnComplete(delegate{
			currentResultCoin = value;
		});
	}

	private void AnimateCoinLabel()
	{
		resultCoinTween.ResetToBeginning();
		resultCoinTween.PlayForward();

		AudioManager.PlaySFX(AudioName.SFX_ResultText);
	}

	private void TweenDistance(int value)
	{
		int resultDist = 0;
		DOTween.To( ()=> resultDist,x => resultDist = x, value, 0.5f)
			.OnUpdate(delegate{
				AudioManager.PlaySFX(AudioName.SFX_ResultText);
		}).OnUpdate(delegate{
			resultDistance.text = resultDist.ToString();
		});
	}

	private void SetScore (float value)
	{
		resultScore.text = Mathf.RoundToInt(value).ToString();
	}
	
	private void SetCoin (float value)
	{
		resultCoin.text = Mathf.RoundToInt(value).ToString();
	}
	
	private void SetDistance (float value)
	{
		resultDistance.text = Mathf.RoundToInt(value) + " M";
	}

	private void SetProgress(float value)
	{
		ProgressValue.value = value;
	}

	private IEnumerator UpdateInnerGridButton()
	{
		// All three buttons are hidden first, then re-shown one frame later from the current
		// coins.
		VideoAdsButton.SetActive(false);
		GachaButtonOn.SetActive(false);
		GachaButtonOff.SetActive(false);
		
		yield return new WaitForEndOfFrame();

		// The video offer appears only when a video is ready, none has been watched here, and
		// coins are below the gacha price.
		if(AdsManager.IsVideoReady && !videoAdsEnded && (int)GameData.Coin < GameData.GachaPrice)
			VideoAdsButton.SetActive(true);

		if((int)GameData.Coin >= GameData.GachaPrice)
			GachaButtonOn.SetActive(true);
		else
		{

			GachaButtonOff.SetActive(true);

			string GachaOffText = string.Empty;
			
			if(I2.Loc.LocalizationManager.CurrentLanguage == "ENGLISH"){
				GachaOffText = " Coin To Go!!";
			} else{
				GachaOffText = " コイン必要です。";
			}

			// The label shows the shortfall, for example a price of 500 with 320 coins gives 180.
			// The suffix is English only when the language is exactly "ENGLISH".
			GachaButtonOff.GetComponentInChildren<UILabel>().text = (GameData.GachaPrice - (int)GameData.Coin).ToString() + GachaOffText;

		}
		
		// The grid is repositioned after the buttons change so the visible ones are re-laid out.
		InnerGrid.Reposition();
	}

	private IEnumerator ShowAllButton()
	{
		yield return new WaitForEndOfFrame();
		StartCoroutine(UpdateInnerGridButton());
		AchievementButton.SetActive(true);
		ShareButton.SetActive(true);
		ContinueButton.SetActive(true);
	}
	
	#region Button Calls
	public void OnResultGachaButtonPressed()
	{
		if(StateManager.IsActiveUI){
			return;
		}
		
		if(CurrentResultState == ResultState.Prize)
			return;
		// The gacha scene opens only if the coins still cover the price.
		if((int)GameData.Coin >= GameData.GachaPrice)
			TransitionManager.instance.SceneTransition(SceneId.GachaScene);
	}
	#endregion

	public void OnResultKadosakuButtonPressed()
	{
		if(StateManager.IsActiveUI){
			return;
		}
		
		if(CurrentResultState == ResultState.Prize)
			return;
		KadoSakuRewardButton.ResultKadoSakuButtonClick();

	}

	public void OnResultAdsButtonPressed()
	{
		if(StateManager.IsActiveUI){
			return;
		}
		
		if(CurrentResultState == ResultState.Prize)
			return;

		GameplayEventsManager.ShowVideoAds(VideoSourceType.FreeCoinResultPage);

		// The reward callback grants 200 coins through the prize animation, refreshes the buttons
		// and blocks further video offers.
		AdsManager.ShowVideoAds(null, delegate {
			VideoAdsButton.SetActive(false);
			InnerGrid.Reposition();
			StartCoroutine(TweenCoinParticle(200));
			StartCoroutine(UpdateInnerGridButton());
			videoAdsEnded = true;
		});
	}

	public void OnFacebookSharePressed()
	{
		SocialManager.OnFacebookSharePressed(ScreenShotSystem.PostImage);
	}

	public void OnTwitterSharePressed()
	{
		SocialManager.OnTwitterSharePressed(ScreenShotSystem.PostImage);
	}

	public void OnInstagramSharePressed()
	{
		SocialManager.OnInstagramSharePressed(ScreenShotSystem.PostImage);
	}
}
