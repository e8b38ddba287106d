/*
 * A static event hub that lets gameplay, UI and loadout code signal each other without direct
 * references. Each static method raises one event after checking it has subscribers, so raising an
 * event with no subscribers does nothing. Handlers run synchronously, in subscription order,
 * inside the raising call, so listeners such as GameUIManager and LoadOutManager react before
 * ChangeGameState or ChangeCoin returns. Subscribers must remove their handlers themselves, as the
 * managers do in OnDisable, because the static events keep references to them.
 */
using UnityEngine;
using DarkTonic.CoreGameKit;

public static class GameplayEventsManager
{
	/// <summary>
	/// Each event is paired with a same-named delegate type below and a raiser method; the raiser
	/// names differ from the event names, for example ChangeGameState raises
	/// OnGameStateChangeEvent.
	/// </summary>
	public static event OnPlayerChangeState OnPlayerChangeStateEvent;
	public static event OnEnemyDestroyed OnEnemyDestroyedEvent;
	public static event OnBulletCollision OnBulletCollideWithEvent;
	public static event OnSpawnHUD OnHUDSpawnedEvent;
	public static event OnGameStateChange OnGameStateChangeEvent;
	public static event OnGachaStateChange OnGachaStateChangeEvent;
	public static event OnUnlockedTank OnUnlockedTankEvent;
	public static event OnPowerUpSpawned OnPowerUpSpawnedEvent;
	public static event OnPowerUpUsed OnPowerUpUsedEvent;
	public static event OnPlayerGetPowerUp OnPlayerGetPowerUpEvent;
	public static event OnEnvironmentChange OnEnvironmentChangeEvent;
	public static event OnScoreChange OnScoreChangeEvent;
	public static event OnDistanceChange OnDistanceChangeEvent;
	public static event OnCoinChange OnCoinChangeEvent;
	public static event OnTankChange OnTankChangeEvent;
	public static event OnScreenshotTaken OnScreenshotTakenEvent;
	public static event OnDistanceUpdated OnDistanceUpdatedEvent;
	public static event OnVideoAdsDisplayed OnVideoAdsDisplayedEvent;
	public static event OnPlayerHealthChanged OnPlayerHealthChangedEvent;
	public static event OnMultiplierChanged OnMultiplierChangedEvent;

	public delegate void OnScreenshotTaken();
	public delegate void OnPlayerChangeState(PlayerState state);
	public delegate void OnEnemyDestroyed(Transform enemyTransform);
	/// <summary>
	/// The score parameter defaults to 0, so callers may leave it out.
	/// </summary>
	public delegate void OnBulletCollision(string objectTag, bool isLongShot, Transform objectTransform, int score = 0);
	public delegate void OnSpawnHUD(Transform position);
	public delegate void OnGameStateChange(GameplayState state);
	public delegate void OnGachaStateChange(GachaState gachaState);
	public delegate void OnUnlockedTank(string tankId, bool isCollect);
	public delegate void OnPowerUpSpawned();
	public delegate void OnPowerUpUsed(PowerUpType bulletType);
	public delegate void OnPlayerGetPowerUp(PowerUpType type);
	public delegate void OnEnvironmentChange(EnvironmentName name);
	public delegate void OnScoreChange(int score);
	public delegate void OnDistanceChange(int distance);
	public delegate void OnCoinChange(int coin);
	public delegate void OnTankChange(string tankId);
	public delegate void OnDistanceUpdated(int value);
	public delegate void OnVideoAdsDisplayed(VideoSourceType sourceScene);
	public delegate void OnPlayerHealthChanged(float health);
	public delegate void OnMultiplierChanged(int value);

	/// <summary>
	/// Every raiser follows this pattern: a null check, then a direct invoke. If a handler throws,
	/// the handlers after it do not run and the exception reaches the caller.
	/// </summary>
	public static void TakeScreenshot()
	{
		if(OnScreenshotTakenEvent != null)
		{
			OnScreenshotTakenEvent ();
		}
	}

	/// <summary>
	/// The game state is only broadcast here; the current value is read from
	/// GameController.currentGameState.
	/// </summary>
	public static void ChangeGameState(GameplayState state)
	{
		if(OnGameStateChangeEvent != null)
		{
			OnGameStateChangeEvent(state);
		}
	}

	public static void ChangeGachaState(GachaState gachaState)
	{
		if(OnGachaStateChangeEvent != null)
		{
			OnGachaStateChangeEvent(gachaState);
		}
	}

	public static void UnlockedTank(string tankId, bool isCollect)
	{
		if(OnUnlockedTankEvent != null)
		{
			OnUnlockedTankEvent(tankId, isCollect);
		}
	}

	public static void ChangePlayerState(PlayerState playerState)
	{
		if(OnPlayerChangeStateEvent != null)
		{
			OnPlayerChangeStateEvent(playerState);
		}
	}

	public static void EnemyDestroyed(Transform enemyTransform)
	{
		if(OnEnemyDestroyedEvent != null)
		{
			OnEnemyDestroyedEvent(enemyTransform);
		}
	}

	public static void BulletCollideWith(string objectTag, bool isLongShot, Transform objectTransform, int score = 0)
	{
		if(OnBulletCollideWithEvent != null)
		{
			OnBulletCollideWithEvent(objectTag, isLongShot, objectTransform, score);
		}
	}

	public static void SpawnHUD(Transform objectPos)
	{
		if(OnHUDSpawnedEvent != null)
		{
			OnHUDSpawnedEvent(objectPos);
		}
	}

	public static void SpawnPowerUp()
	{
		if(OnPowerUpSpawnedEvent != null)
		{
			OnPowerUpSpawnedEvent();
		}
	}

	public static void UsePowerUp(PowerUpType powerUpType)
	{
		if(OnPowerUpUsedEvent != null)
		{
			OnPowerUpUsedEvent(powerUpType);
		}
	}

	public static void PlayerGetPowerUp(PowerUpType powerUpType)
	{
		if(OnPlayerGetPowerUpEvent != null)
		{
			OnPlayerGetPowerUpEvent(powerUpType);
		}
	}

	public static void ChangeEnvironment(EnvironmentName name)
	{
		if(OnEnvironmentChangeEvent != null)
		{
			OnEnvironmentChangeEvent(name);
		}
	}

	public static void ChangeTank(string tankId)
	{
		if(OnTankChangeEvent != null)
		{
			OnTankChangeEvent(tankId);
		}
	}

	/// <summary>
	/// UpdateDistance raises a separate event from ChangeDistance. ChangeDistance is the one
	/// GameUIManager turns into GameController.AddDistance.
	/// </summary>
	public static void UpdateDistance(int value)
	{
		if(OnDistanceUpdatedEvent!=null)
		{
			OnDistanceUpdatedEvent(value);
		}
	}

	public static void ShowVideoAds(VideoSourceType sourceScene)
	{
		if(OnVideoAdsDisplayedEvent!=null)
		{
			OnVideoAdsDisplayedEvent(sourceScene);
		}
	}

	public static void PlayerChangeHealth(float health)
	{
		if(OnPlayerHealthChangedEvent != null)
		{
			OnPlayerHealthChangedEvent(health);
		}
	}

	/// <summary>
	/// Score, distance and coin events carry amounts that GameUIManager adds through
	/// GameController, not new totals.
	/// </summary>
	public static void ChangeScore(int score)
	{
		if(OnScoreChangeEvent!=null)
		{
			OnScoreChangeEvent(score);
		}
	}

	public static void ChangeDistance(int distance)
	{
		if(OnDistanceChangeEvent!=null)
		{
			OnDistanceChangeEvent(distance);
		}
	}

	/// <summary>
	/// Spending is done by passing a negative amount, as the revive and loadout purchases do.
	/// </summary>
	public static void ChangeCoin(int coin)
	{
		if(OnCoinChangeEvent!=null)
		{
			OnCoinChangeEvent(coin);
		}
	}

	public static void ChangeMultiplier(int value)
	{
		if(OnMultiplierChangedEvent!=null)
		{
			OnMultiplierChangedEvent(value);
		}
	}
}
