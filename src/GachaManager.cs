using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
using System.Collections.Generic;
using System.Collections;
using PelraNex.Utils;

/// <summary>
/// The steps run in this order; each coroutine moves to the next one.
/// </summary>
public enum GachaState
{
	Idle,
	Intro, //disable everything, show walkie talkie
	ReceiveCall, //play talk 3 times, do gachapong button, show exit button
	ShowBox, //show box and shake
	ShakeBox,
	ShowPrize, //show prize and everything that click exit for everything
	EndGacha
}

public class GachaManager : MonoBehaviour
{
	/// <summary>
	/// Static so GachaAnimation can read it; set only from the state change event.
	/// </summary>
	public static GachaState currentGachaState;

	public UILabel TankName;
	public UI2DSprite TankSprite;

	private List<TankModel> allTankModel;

	int randomTank;

	public GachaScreenshot screenshotSystem;

	public UILabel coinLabel;

	public UITweener BackButtonTween;
	public UITweener CoinTween;

	public GameObject FlashParticle;

	void Awake()
	{
		coinLabel.text = GameData.Coin.ToString();
	}

	void Start()
	{
		// Setting Idle right away allows the Accept button and the back key before any tank is
		// picked.
		StartCoroutine(getAllTankData());
	}

	IEnumerator getAllTankData()
	{
		GameplayEventsManager.ChangeGachaState(GachaState.Idle);

		//get all tank data for shop
		TankDatabase tankDB = new TankDatabase(Singleton<TouchTankPreferences>.instance);

		//wait for frame, to load all data (because of bridge pattern)
		yield return new WaitForEndOfFrame();
		allTankModel = TankDatabase.getAllTankForGacha();

		RandomizeContent();
	}

	#region GameplayManager
	void OnEnable()
	{
		GameplayEventsManager.OnGachaStateChangeEvent += GameplayEventsManager_OnGachaStateChangeEvent;
	}

	void OnDisable()
	{
		GameplayEventsManager.OnGachaStateChangeEvent -= GameplayEventsManager_OnGachaStateChangeEvent;
	}

	void GameplayEventsManager_OnGachaStateChangeEvent(GachaState gachaState)
	{
		currentGachaState = gachaState;

		if (gachaState == GachaState.ReceiveCall)
		{
			BackButtonTween.PlayForward();
			CoinTween.PlayForward();

			//substract
			GameData.Coin -= (ObscuredInt)GameData.GachaPrice;
			// The price is taken when the call is answered, before the prize is shown.
			coinLabel.text = GameData.Coin.ToString();
		}
		else if (gachaState == GachaState.EndGacha)
		{
			SetData();
		}
	}
	#endregion

	public void RandomizeContent()
	{
		// The prize is picked on load, so the sprite and name are already set before the reveal.
		randomTank = UnityEngine.Random.Range(0, allTankModel.Count);

		TankSprite.sprite2D = Resources.Load<Sprite>(allTankModel[randomTank].getImageUrlPath);
		TankName.text = allTankModel[randomTank].getTankName;

		//show the flash only if the tank is not owned yet
		bool isOwned = Singleton<TouchTankPreferences>.instance.GetData<bool>(TankConstant.GetShopIdentifier(allTankModel[randomTank].getTankId), false);
		FlashParticle.SetActive(!isOwned);
	}

	public void SetData()
	{
		//save data
		GameData.currentTankId = allTankModel[randomTank].getTankId;

		//trigger unlock event with the previous ownership state
		GameplayEventsManager.UnlockedTank(GameData.currentTankId, Singleton<TouchTankPreferences>.instance.GetData(TankConstant.GetShopIdentifier(GameData.currentTankId), false));

		//store item data
		Singleton<TouchTankPreferences>.instance.AddData(TankConstant.GetShopIdentifier(GameData.currentTankId), true);

		//save data for fallback
		Singleton<TouchTankPreferences>.instance.SaveData();

		Singleton<AnalyticManager>.instance.OnTransaction(GameData.currentTankId, AnalyticHelper.buttonLocation, BuyType.Gacha);
	}

	public void OnFacebookSharePressed()
	{
		SocialManager.OnFacebookSharePressed(GachaScreenshot.PostImage);
	}

	public void OnTwitterSharePressed()
	{
		SocialManager.OnTwitterSharePressed(GachaScreenshot.PostImage);
	}

	public void OnInstagramSharePressed()
	{
		SocialManager.OnInstagramSharePressed(GachaScreenshot.PostImage);
	}

	public void OnBackButtonPressed()
	{
		if (StateManager.IsActiveUI)
		{
			return;
		}

		//load the game scene after the current frame
		StartCoroutine(StopSFXAndLoadScene());
	}

	void Update()
	{
		//press back button if no state detected
		if (Input.GetKeyDown(KeyCode.Escape) && currentGachaState == GachaState.Idle)
		{
			OnBackButtonPressed();
		}
	}

	IEnumerator StopSFXAndLoadScene()
	{
		yield return new WaitForEndOfFrame();
		TransitionManager.instance.SceneTransition(SceneId.GameScene);
	}
}
