/*
 * Shows hint animations when the player stays idle during Play. Player state changes and power-up
 * events reset the timers and reverse the hints. UpdateMe advances both timers and plays a hint
 * forward once its threshold passes.
 */
using UnityEngine;

public class TutorialManager : OverridableMonoBehaviour 
{
	public TweenAlpha ShootTutorial;
	public TweenAlpha PowerUpTutorial;
	private float powerUpIdleDuration = 0;
	private bool isHavePowerUp = false;
	private float shootIdleDuration = 0;

	public override void OnEnable()
	{
		// base.OnEnable runs before the subscriptions are added, and OnDisable removes the same
		// three handlers.
		base.OnEnable();
		GameplayEventsManager.OnPlayerChangeStateEvent += GameplayEventsManager_OnPlayerChangeStateEvent;
		GameplayEventsManager.OnPlayerGetPowerUpEvent += GameplayEventsManager_OnPlayerGetPowerUpEvent;
		GameplayEventsManager.OnPowerUpUsedEvent += GameplayEventsManager_OnPowerUpUsedEvent;
	}

	public override void OnDisable()
	{
		base.OnDisable();
		GameplayEventsManager.OnPlayerChangeStateEvent -= GameplayEventsManager_OnPlayerChangeStateEvent;
		GameplayEventsManager.OnPlayerGetPowerUpEvent -= GameplayEventsManager_OnPlayerGetPowerUpEvent;
		GameplayEventsManager.OnPowerUpUsedEvent -= GameplayEventsManager_OnPowerUpUsedEvent;
	}

	private void GameplayEventsManager_OnPlayerGetPowerUpEvent(PowerUpType type)
	{
		// Only the two bullet power-ups start the power-up idle timer.
		if(type == PowerUpType.Shotgun || type == PowerUpType.Spread)
			isHavePowerUp = true;
	}

	

	private void GameplayEventsManager_OnPlayerChangeStateEvent(PlayerState state)
	{
		// Any player state change counts as acting, so the shoot timer restarts and its hint fades
		// back.
		shootIdleDuration = 0;
		ShootTutorial.PlayReverse();
	}
	
	private void GameplayEventsManager_OnPowerUpUsedEvent(PowerUpType bulletType)
	{
		// Only using a power-up resets this timer. Collecting another power-up leaves the count
		// where it was.
		isHavePowerUp = false;
		
		powerUpIdleDuration = 0;
		PowerUpTutorial.PlayReverse();
	}

	public override void UpdateMe()
	{
		// Timers advance only in the Play state, so pauses and menus do not count.
		if(GameController.currentGameState == GameplayState.Play)
		{
			shootIdleDuration += Time.deltaTime;

			if(isHavePowerUp)
			{
				powerUpIdleDuration += Time.deltaTime;
			}
			// For example, five seconds of Play with no player state change shows the shoot hint.
			// Seven seconds holding a shotgun or spread power-up unused shows the power-up hint.
			if(shootIdleDuration >= 5)
				ShootTutorial.PlayForward();

			if(powerUpIdleDuration >= 7)
				PowerUpTutorial.PlayForward();
		}
	}
}
