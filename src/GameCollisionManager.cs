/*
 * Turns gameplay events into score, combo and multiplier changes, power-up drops and floating HUD
 * text. OnEnable subscribes five handlers to GameplayEventsManager and OnDisable removes the same
 * five, so events reach this object only while it is enabled. Enemy kills raise the score
 * multiplier up to 9 and may drop a power-up. Bullet hits on terrain break the combo and lower the
 * multiplier by one, other hits add score and extend the combo, and a revive resets both. HUD text
 * is spawned from the pool at the hit point or above the player, with English or Japanese strings
 * chosen from the current localization language.
 */
using UnityEngine;
using System.Collections;
using DarkTonic.CoreGameKit;

public class GameCollisionManager : MonoBehaviour {

		public Transform HUDTextPrefab;

		public UILabel MultiplierLabel;
		/// <summary>
		/// Fetched from MultiplierLabel in Awake, so MultiplierLabel must be assigned before the
		/// scene starts; it is played forward each time the multiplier rises.
		/// </summary>
		private UITweener multiplierTween;

		public Transform UIRoot;

		/// <summary>
		/// Stays within 1..9: kills raise it only while below 9, terrain hits lower it only while
		/// above 1, and a revive sets it to 1, so it can index MultiplierTexts without going out of
		/// range.
		/// </summary>
		private int ScoreMultiplier = 1;
		/// <summary>
		/// Number of consecutive scoring hits since the last terrain hit or revive; from 2 upward
		/// it adds a combo term to the score.
		/// </summary>
		private int comboChain =0;
		/// <summary>
		/// Flat long-shot bonus, added after the multiplier is applied, so it is never multiplied.
		/// </summary>
		private int LongShotScore = 100;

		public Transform[] PowerUpPrefabs;

		/// <summary>
		/// Index 0 is the long-shot line and index 1 the suffix placed after "x&lt;count&gt;"; its
		/// leading space separates it from the count. The Japanese table keeps the same order.
		/// </summary>
		private readonly string[] ScoreEffects = new string[] { "LONG SHOT!!!", " CHAIN COMBO!!!" };
		private readonly string[] JapaneseScoreEffects = new string[] { "ロングショット!", " コンボ!" };
		/// <summary>
		/// The English and Japanese power-up tables share one index order, which the switch in
		/// HandleOnPlayerGetPowerUpEvent relies on.
		/// </summary>
		private readonly string[] PowerUpTexts = new string[] { 
			"Spread Bullet",
			"Exploding Bullet",
			"Repair Armor",
			"+10 Coins",
			"+100 M",
			"+50 Coins"
		};
		private readonly string[] JapanesePowerUpTexts = new string[] { 
			"散弾バズーカ",
			"大型爆弾",
			"ライフポイント",
			"+10 コイン",
			"+100 M",
			"+50 コイン"
		};
		/// <summary>
		/// Indexed directly by ScoreMultiplier, so its ten entries cover the values 0 to 9.
		/// </summary>
		private readonly string[] MultiplierTexts = new string[] { "0", "1", "2", "3", "4", "5", "6", "7", "8", "9" };

		/// <summary>
		/// Index 0 prefixes a score gain, index 1 a combo count.
		/// </summary>
		private readonly string[] prefixTexts = new string[]{"+","x"};

		public Transform[] PowerUpEffect;

		private Player_Health playerHealth;

		/// <summary>
		/// Kills left before the next drop roll: starting at 3, the first roll comes on the third
		/// kill, then on every second kill after it resets to 2.
		/// </summary>
		private int powerUpSlot = 3;
		private string nextHudText = string.Empty;

		public int currentScoreMultiplier {
				get{ return ScoreMultiplier;}
				private set{ ScoreMultiplier = value;}
		}

		void OnEnable ()
		{
				GameplayEventsManager.OnEnemyDestroyedEvent += HandleEnemyDestroyedEvent;
				GameplayEventsManager.OnBulletCollideWithEvent += HandleOnBulletCollideWithEvent;
				GameplayEventsManager.OnPowerUpUsedEvent += HandleOnPowerUpUsedEvent;
				GameplayEventsManager.OnPlayerGetPowerUpEvent += HandleOnPlayerGetPowerUpEvent;
				GameplayEventsManager.OnPlayerChangeStateEvent += HandleOnPlayerChangeState;

		}

		void OnDisable ()
		{
				GameplayEventsManager.OnEnemyDestroyedEvent -= HandleEnemyDestroyedEvent;
				GameplayEventsManager.OnBulletCollideWithEvent -= HandleOnBulletCollideWithEvent;
				GameplayEventsManager.OnPowerUpUsedEvent -= HandleOnPowerUpUsedEvent;
				GameplayEventsManager.OnPlayerGetPowerUpEvent -= HandleOnPlayerGetPowerUpEvent;
				GameplayEventsManager.OnPlayerChangeStateEvent -= HandleOnPlayerChangeState;
		}

		// Use this for initialization
		void Awake ()
		{
				multiplierTween = MultiplierLabel.transform.GetComponent<UITweener> ();
				if (playerHealth == null) {
						playerHealth = FindObjectOfType (typeof(Player_Health)) as Player_Health;
				}
		}

		void Start ()
		{
				// Shows the starting multiplier and broadcasts the stored score so listeners
				// display it from the first frame.
				UpdateHUDText (MultiplierLabel, MultiplierTexts [ScoreMultiplier]);

				GameplayEventsManager.ChangeScore (GameData.Score);
		}

		void HandleOnPlayerChangeState (PlayerState state)
		{
				if (state == PlayerState.Revive) {
						StartCoroutine (resetAttribute ());
				}
		}

		/// <summary>
		/// Waits until the end of the frame, then zeroes the combo and puts the multiplier and its
		/// label back to 1.
		/// </summary>
		IEnumerator resetAttribute ()
		{
				yield return new WaitForEndOfFrame ();
				comboChain =0;
				ScoreMultiplier = 1;
				UpdateHUDText (MultiplierLabel, MultiplierTexts [ScoreMultiplier]);
		}

		void HandleOnPowerUpUsedEvent (PowerUpType powerUpType)
		{
				if (powerUpType == PowerUpType.Nuclear) {
						ShakeManager.ShakeCamera ();
				}
		}

		/// <summary>
		/// Spread sets its text without a leading newline while the other cases prepend one.
		/// Nuclear, Shield and any unlisted type leave the text empty, which skips the HUD spawn at
		/// the end.
		/// </summary>
		void HandleOnPlayerGetPowerUpEvent (PowerUpType type)
		{
				string poweruptext = string.Empty;

				string[] lang;
				// Any language other than exactly "ENGLISH" gets the Japanese table.
				if (I2.Loc.LocalizationManager.CurrentLanguage == "ENGLISH") {
						lang = PowerUpTexts;
				} else {
						lang = JapanesePowerUpTexts;
				}

				switch (type) {
				case PowerUpType.Spread:
						// Effects appear half a unit right of and one unit below the player;
						// PowerUpEffect needs at least three entries.
						PoolBoss.SpawnInPool (PowerUpEffect [0], GameController.player.position + new Vector3 (0.5f, -1, 0), PowerUpEffect [0].rotation);
						poweruptext = lang [0];
						break;
				case PowerUpType.Shotgun:
						PoolBoss.SpawnInPool (PowerUpEffect [1], GameController.player.position + new Vector3 (0.5f, -1, 0), PowerUpEffect [1].rotation);
						poweruptext += "\n" + lang [1];
						break;
				case PowerUpType.Health:
						PoolBoss.SpawnInPool (PowerUpEffect [2], GameController.player.position + new Vector3 (0.5f, -1, 0), PowerUpEffect [2].rotation);
						poweruptext += "\n" + lang [2];
						break;
				case PowerUpType.Coin:
						poweruptext += "\n" + lang [3];
						GameplayEventsManager.ChangeCoin (GameData.bonusDroppedCoin);
						break;
				case PowerUpType.Distance:
						// The message shows Checkpoint.DistanceToShow and then the text at index
						// 5, while the coins granted come from GameData.bonusDistanceCoin.
						poweruptext += "\n" + Checkpoint.DistanceToShow + " M";
						GameplayEventsManager.ChangeCoin (GameData.bonusDistanceCoin);
						poweruptext += "\n" + lang [5];
						break;
				case PowerUpType.Nuclear:
				case PowerUpType.Shield:
				default:
						poweruptext = string.Empty;
						break;
				}

				if (poweruptext != string.Empty) {
						FX_DamageHUDAnimation hud = PoolBoss.SpawnInPool (HUDTextPrefab, GameController.player.position + Vector3.up, Quaternion.identity).GetComponent<FX_DamageHUDAnimation> ();
						hud.SetText (poweruptext);
				}
		}

		void HandleEnemyDestroyedEvent (Transform enemyTransform)
		{
				ShakeManager.ShakeCamera ();
				AudioManager.PlaySFX (AudioName.Explosion_Vehicle);

				/*Random Power Up Spawner*/
				powerUpSlot--;
				// Random.Range(0, 100) gives 0..99: 71..99 (29 values) spawn one of PowerUpPrefabs
				// 0..2, since the int upper bound is exclusive; 31..70 (40 values) spawn
				// PowerUpPrefabs[3]; 0..30 spawn nothing. PowerUpPrefabs therefore needs at least
				// four entries.
				if (powerUpSlot <= 0) {
						powerUpSlot = 2;
						int rand = Random.Range (0, 100);
						if (rand > 70) {
								PoolBoss.SpawnInPool (PowerUpPrefabs [Random.Range (0, 3)], enemyTransform.position, Quaternion.identity);
								GameplayEventsManager.SpawnPowerUp ();
						} else if (rand > 30) {
								PoolBoss.SpawnInPool (PowerUpPrefabs [3], enemyTransform.position, Quaternion.identity);
								GameplayEventsManager.SpawnPowerUp ();
						}
				}
				// The multiplier rises on every kill, whether or not a drop was rolled.
				updateMultiplier ();
		}

		void updateMultiplier ()
		{
				// At 9 further kills change nothing and raise no ChangeMultiplier event.
				if (ScoreMultiplier < 9) {
						++ScoreMultiplier;
						GameplayEventsManager.ChangeMultiplier (ScoreMultiplier);
						multiplierTween.PlayForward ();
						if (ScoreMultiplier < 9) {
								UpdateHUDText (MultiplierLabel, MultiplierTexts [ScoreMultiplier]);
						} else {
								UpdateHUDText (MultiplierLabel, MultiplierTexts [9]);
						}
				}
		}

		/// <summary>
		/// Player or PlayerBullet tags only shake the camera and return, leaving combo and score
		/// untouched; Terrain resets the combo and lowers the multiplier by one, but not below 1;
		/// any other tag is a scoring hit.
		/// </summary>
		void HandleOnBulletCollideWithEvent (string objectTag, bool isLongShot, Transform objectTransform, int collidedScore = 0)
		{
				if ((objectTag == GameplayTag.Player) || (objectTag == GameplayTag.PlayerBullet)) {
						ShakeManager.ShakeCamera ();
						return;
				}

				if (objectTag == GameplayTag.Terrain) {
						comboChain = 0;
						if (ScoreMultiplier > 1) {
								--ScoreMultiplier;
						}
						UpdateHUDText (MultiplierLabel, MultiplierTexts [ScoreMultiplier]);
				} else {
						// The score popup spawns half a unit above the object that was hit.
						FX_DamageHUDAnimation hud = PoolBoss.SpawnInPool (HUDTextPrefab, objectTransform.position + new Vector3 (0, 0.5f, 0), Quaternion.identity).GetComponent<FX_DamageHUDAnimation> ();
						++comboChain;

						string hudText=string.Empty;

						string[] lang;
						if (I2.Loc.LocalizationManager.CurrentLanguage == "ENGLISH") {
								lang = ScoreEffects;
						} else {
								lang = JapaneseScoreEffects;
						}

						int longShotBonus = 0;
						if (isLongShot) {
								nextHudText = lang [0];
								longShotBonus = LongShotScore;
								hudText += "\n" + nextHudText;
						}

						// Example: collidedScore 50, multiplier 3, comboChain 2 and a long shot
						// give 50*3 + 50*2 + 100 = 350, shown as "LONG SHOT!!!", "x2 CHAIN
						// COMBO!!!" and "+350". The first hit of a chain, with comboChain 1, gets
						// no combo term.
						int gainedScore;
						if (comboChain <= 1) {
								gainedScore = collidedScore * ScoreMultiplier + longShotBonus;
								GameplayEventsManager.ChangeScore (gainedScore);

								nextHudText = prefixTexts [0] + gainedScore;
								hudText += "\n" + nextHudText;
						} else {
								gainedScore = collidedScore * ScoreMultiplier + (collidedScore * comboChain) + longShotBonus;
								GameplayEventsManager.ChangeScore (gainedScore);
								nextHudText = prefixTexts [1] + comboChain + lang [1];
								hudText += "\n" + nextHudText;

								nextHudText = prefixTexts [0] + gainedScore;
								hudText += "\n" + nextHudText;
						}
						hud.SetText (hudText);

						ShakeManager.ShakeCamera ();
				}
		}

		void UpdateHUDText (UILabel labelToUpdate, string text)
		{
				labelToUpdate.text = text;
		}
}
