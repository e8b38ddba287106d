/*
 * Offers one random, affordable power-up when the game enters LoadOut and sells it for coins. The
 * state handler fills the icon, price and localized text for the chosen index and stores its price
 * and power-up type. BuyLoadoutButtonPressed uses these stored values to spend the coins, grant
 * the power-up and start Play.
 */
using UnityEngine;
using DarkTonic.CoreGameKit;
using I2.Loc;

public class LoadOutManager : MonoBehaviour 
{
	public UISprite WeaponIcon;
	public UILabel WeaponPriceText;
	public UILabel WeaponTitleText;
	public UILabel WeaponDescText;

	/// <summary>
	/// The name, title and description arrays share one index with GameData.LoadoutPrice, so that
	/// array must not have more than three entries.
	/// </summary>
	private readonly string[] weaponName = new string[]{
		"icon_nuclear",
		"icon_defense",
		"icon_trajectory"
	};

	private readonly string[] weaponTitle = new string[]{
		"NUCLEAR STRIKE",
		"ARMOR SHIELD",
		"TRAJECTORY PREDICTION"
	};

	private readonly string[] weaponDesc = new string[]{
		"Destroy all enemies and projectile",
		"Give 1 more health",
		"Predict bullet trajectory"
	};
    private readonly string[] japaneseWeaponTitle = new string[]{
        "大型爆弾",
        "車両シールド",
        "TRAJECTORY PREDICTION"
    };

    private readonly string[] japaneseWeaponDesc = new string[]{
        "敵車両をすべて爆破する。",
        "ライフが１つ増える。",
        "Predict bullet trajectory"
    };
	private int currentLoadoutPrice;
	private PowerUpType currentLoadoutPowerup;

	private void OnEnable () 
	{
		GameplayEventsManager.OnGameStateChangeEvent += this.HandleOnGameStateChangeEvent;
	}

	private void OnDisable () 
	{
		GameplayEventsManager.OnGameStateChangeEvent -= this.HandleOnGameStateChangeEvent;
	}

	private void HandleOnGameStateChangeEvent(GameplayState state)
	{
		if(state == GameplayState.LoadOut)
		{
			// The same check as GameUIManager.MainMenuPressed; it also guarantees the loop in
			// RandomizeLoadout can end.
			if(GameData.Coin >= GameData.LoadoutPrice[0])
			{
				this.RandomizeLoadout();
			}
		}
	}

	private void RandomizeLoadout()
	{
		int random;

		do
		{
			// Redraws until the price is affordable. Random.Range with integers excludes the upper
			// bound. For example, with Coin 120 and prices {100, 80, 300}, index 2 is redrawn and
			// index 0 or 1 is kept.
			random = Random.Range(0, GameData.LoadoutPrice.Length);
		}while(GameData.LoadoutPrice[random] > GameData.Coin);

		this.WeaponIcon.spriteName = this.weaponName[random];
		this.WeaponPriceText.text = GameData.LoadoutPrice[random].ToString();

		string weaponTitle;

		// Any language other than exactly "ENGLISH" uses the Japanese arrays.
		if (I2.Loc.LocalizationManager.CurrentLanguage == "ENGLISH")
		{
			weaponTitle = this.weaponTitle[random];
		}
		else
		{
			weaponTitle = this.japaneseWeaponTitle[random];
		}

		string weaponDesc;

		if (I2.Loc.LocalizationManager.CurrentLanguage == "ENGLISH")
		{
			weaponDesc = this.weaponDesc[random];
		}
		else
		{
			weaponDesc = this.japaneseWeaponDesc[random];
		}

		this.WeaponTitleText.text = weaponTitle;
		this.WeaponDescText.text = weaponDesc;

		this.currentLoadoutPrice = GameData.LoadoutPrice[random];

		// Only index 0 grants Nuclear; every other index grants Shield.
		if (random == 0)
		{
			this.currentLoadoutPowerup = PowerUpType.Nuclear;
		}
		else
		{
			this.currentLoadoutPowerup = PowerUpType.Shield;
		}
	}

	public void BuyLoadoutButtonPressed()
	{
		// Coins are checked again at purchase, then spent as a negative coin change before the
		// power-up is granted and Play starts.
		if(GameData.Coin >= this.currentLoadoutPrice)
		{
			GameplayEventsManager.ChangeCoin (-currentLoadoutPrice);

			GameplayEventsManager.PlayerGetPowerUp(this.currentLoadoutPowerup);
			GameplayEventsManager.ChangeGameState(GameplayState.Play);
		}
	}
}
