/*
 * Provides debug actions that push fixed amounts through GameplayEventsManager: distance, coins,
 * score, power-ups and player death. It fades its screen in only while the game is in Play.
 */
using UnityEngine;

public class CheatManager : MonoBehaviour
{
	public TweenAlpha ScreenAlpha;
	public UILabel lastDistanceValue;

	#region GameplayEventsManager

	void OnEnable()
	{
		GameplayEventsManager.OnGameStateChangeEvent += HandleOnGameStateChange;
	}

	/// <summary>
	/// A fade-in happens only in Play, and every other state plays the fade in reverse.
	/// </summary>
	void HandleOnGameStateChange(GameplayState state)
	{
		if (state == GameplayState.Play)
		{
			ScreenAlpha.PlayForward();
		}
		else
		{
			ScreenAlpha.PlayReverse();
		}
	}

	void OnDisable()
	{
		GameplayEventsManager.OnGameStateChangeEvent -= HandleOnGameStateChange;
	}
	#endregion

	public void AddDistance()
	{
		GameplayEventsManager.ChangeDistance(500);

		// The label is read right after the change is raised, so it shows whatever value the event
		// handlers have written by then.
		lastDistanceValue.text = GameData.LastSessionDistance.ToString();
	}

	public void AddMoney()
	{
		GameplayEventsManager.ChangeCoin(500);
	}

	public void AddScore()
	{
		GameplayEventsManager.ChangeScore(1000);
	}

	public void AddSpreadBullet()
	{
		GameplayEventsManager.PlayerGetPowerUp(PowerUpType.Spread);
	}

	public void AddShotgunBullet()
	{
		GameplayEventsManager.PlayerGetPowerUp(PowerUpType.Shotgun);
	}

	public void AddNuclear()
	{
		GameplayEventsManager.PlayerGetPowerUp(PowerUpType.Nuclear);
	}

	public void RestoreHealth()
	{
		GameplayEventsManager.PlayerGetPowerUp(PowerUpType.Health);
	}

	/// <summary>
	/// This deals 9999 damage to the first Player_Health found and does nothing if none exists.
	/// </summary>
	public void KillPlayer()
	{
		Player_Health player = FindObjectOfType(typeof(Player_Health)) as Player_Health;

		if (player != null)
		{
			player.AddDamage(9999f);
		}
	}
}
