/*
 * Runs the game-state machine and per-run bookkeeping, reacting to game-state and player-state
 * events and tracking distance and play time while in Play. Start broadcasts the menu state, tank
 * and environment, then zeroes the run's GameData counters. HandleOnGameStateChangeEvent sets
 * currentGameState directly for Transition, MainMenu and LoadOut and hands Play, Pause, Dead and
 * End to methods that also set time scale, player visibility and wave control. The first player
 * death leads to Dead, which allows a revive, and any later death leads to End. Static fields and
 * helpers let other classes read the player and change GameData.
 */
using UnityEngine;
using System.Collections;
using DarkTonic.CoreGameKit;

public class GameController : OverridableMonoBehaviour
{
		/// <summary>
		/// Holds only 1 or 0; the first death uses it up and nothing shown restores it.
		/// </summary>
		private int reviveChance = 1;

		/// <summary>
		/// Static and shared with other classes; GameCollisionManager reads player's position to
		/// place effects.
		/// </summary>
		public static GameplayState currentGameState;
		public static Transform player;
		public static CharMovement playerMovement;


		/// <summary>
		/// Unrounded time accumulator; GameData keeps only its whole-second value.
		/// </summary>
		private float currentPlayTime = 0.00f;
		public static float currentDistance = 0.00f;

		private void Awake ()
		{
				GetPlayer ();
		}

		void Start ()
		{
				GameplayEventsManager.ChangeGameState (GameplayState.MainMenu);
				GameplayEventsManager.ChangeTank (GameData.currentTankId);
				GameplayEventsManager.ChangeEnvironment (GameData.currentEnvironment);
				StartCoroutine (UpdateAchievementDistance ());
				// Distance must start at 0 because UpdateMe adds (int)currentDistance minus
				// GameData.Distance to the lifetime total.
				GameData.LastSessionDistance = 0;
				currentDistance = 0;
				GameData.Distance = 0;
				GameData.Score = 0;
				GameData.PlayTime = 0;

		}

		public override void OnEnable ()
		{
				base.OnEnable ();
				GameplayEventsManager.OnPlayerChangeStateEvent += HandleOnPlayerChangeStateEvent;
				GameplayEventsManager.OnGameStateChangeEvent += HandleOnGameStateChangeEvent;
		}

		public override void OnDisable ()
		{
				base.OnDisable ();
				GameplayEventsManager.OnPlayerChangeStateEvent -= HandleOnPlayerChangeStateEvent;
				GameplayEventsManager.OnGameStateChangeEvent -= HandleOnGameStateChangeEvent;
		}

		public override void UpdateMe ()
		{
				// Looks up the player only while a reference is still missing, so the search stops
				// once both are cached.
				GetPlayer ();
				if (currentGameState == GameplayState.Play) {
						// Distance grows at twice the move speed: a speed of 5 over a 0.02 s frame
						// adds 0.2. Time.deltaTime is scaled, so the half-speed Dead state would
						// slow it.
						currentDistance += Time.deltaTime * (playerMovement.CurrentMoveSpeed * 2f);
						currentPlayTime += Time.deltaTime;
						// The lifetime totals grow by what this frame added to the run's distance and time.
						GameData.TotalDistance = GameData.TotalDistance + ((int)currentDistance - GameData.Distance);
						// Must follow the total update, which measures against the previous value:
						// going from 9.9 to 10.1 adds 10 - 9 = 1.
						GameData.Distance = (int)currentDistance;
						// LastSessionDistance keeps the highest whole distance reached in this
						// run.
						if (GameData.Distance > GameData.LastSessionDistance) {
								GameData.LastSessionDistance = GameData.Distance;
						}

						GameData.TotalPlayTime = GameData.TotalPlayTime + ((int)currentPlayTime - GameData.PlayTime);
						GameData.PlayTime = (int)currentPlayTime;
				}
		}

		/// <summary>
		/// Every 5 seconds of scaled time it reports the lifetime distance while in Play;
		/// WaitForSeconds runs on scaled time, so it stalls while timeScale is 0.
		/// </summary>
		IEnumerator UpdateAchievementDistance ()
		{
				while (true) {
						if (currentGameState == GameplayState.Play) {
								GameplayEventsManager.UpdateDistance (GameData.TotalDistance);
						}
						yield return new WaitForSeconds (5f);
				}
		}

		void HandleOnGameStateChangeEvent (GameplayState state)
		{
				switch (state) {
				case GameplayState.Transition:
						currentGameState = GameplayState.Transition;
						break;

				case GameplayState.MainMenu:
						currentGameState = GameplayState.MainMenu;
						break;

				case GameplayState.LoadOut:
						currentGameState = GameplayState.LoadOut;
						break;

				case GameplayState.Play:
						PlayGame ();
						break;

				case GameplayState.Pause:
						PauseGame ();
						break;

				case GameplayState.Dead:
						GameOver ();
						break;

				case GameplayState.End:
						EndGame ();
						break;

				default:
						break;
				}
		}

		void HandleOnPlayerChangeStateEvent (PlayerState state)
		{
				// First death: Dead, which allows a revive. With the chance used up, End.
				if (state == PlayerState.Dead) {
						if (reviveChance > 0) {
								reviveChance = 0;
								GameplayEventsManager.ChangeGameState (GameplayState.Dead);
						} else {
								GameplayEventsManager.ChangeGameState (GameplayState.End);
						}
				} else if (state == PlayerState.Revive) {
						// A revive adds 2 health and then requests Play again.
						GameplayEventsManager.PlayerChangeHealth (2f);
						GameplayEventsManager.ChangeGameState (GameplayState.Play);

				}
		}

		void PlayGame ()
		{
				// While a UI is active the request is ignored and currentGameState keeps its
				// previous value.
				if (StateManager.IsActiveUI) {
						return;
				}
				GameplayEventsManager.ChangePlayerState(PlayerState.Move);

				Time.timeScale = 1f;

				LevelSettings.IsGameOver = false;

				player.gameObject.SetActive (true);
				LevelSettings.RestartCurrentWave ();
				currentGameState = GameplayState.Play;
		}

		void PauseGame ()
		{
				Time.timeScale = 0;
				currentGameState = GameplayState.Pause;
		}

		void GameOver ()
		{
				// Half-speed time with the player hidden and the wave paused, held until a revive
				// or the end.
				Time.timeScale = 0.5f;
				player.gameObject.SetActive(false);
				LevelSettings.PauseWave ();
				currentGameState = GameplayState.Dead;
		}

		void EndGame ()
		{
				player.gameObject.SetActive (false);

				Time.timeScale = 1f;
				// Records the run's distance and counts the play before the state becomes End.
				GameData.LastSavedDistance = GameData.Distance;
				LevelSettings.IsGameOver = true;
				LevelSettings.EndWave ();
				GameData.isSpawnDestroyedTank = true;
				GameData.PlayCount++;
				currentGameState = GameplayState.End;
		}

		void GetPlayer ()
		{
				// FindObjectOfType searches the whole scene, so caching the result avoids
				// repeating that search.
				if (player == null) {
						player = FindObjectOfType<PlayerInputController> ().transform;
				}
				if (playerMovement == null && player != null) {
						playerMovement = player.GetComponentInChildren<CharMovement> ();
				}
		}

		public static void AddCoin (int value)
		{
				GameData.Coin += value;
		}

		public static void AddScore (int value)
		{
				GameData.Score += value;
		}

		public static void AddDistance (int value)
		{
				GameData.LastSessionDistance += value;
		}

		/// <summary>
		/// Unlisted types, including bullets, fall back to the weak-enemy score.
		/// </summary>
		public static int GetEnemyScore (EnemyType type)
		{
				int score;
				switch (type) {
				case EnemyType.Weak:
						score = GameData.Enemy_Weak_Score;
						break;
				case EnemyType.Strong:
						score = GameData.Enemy_Strong_Score;
						break;
				case EnemyType.Jet:
						score = GameData.Enemy_Jet_Score;
						break;
				case EnemyType.Heli:
						score = GameData.Enemy_Heli_Score;
						break;
				case EnemyType.Mine:
						score = GameData.Enemy_Mine_Score;
						break;
				case EnemyType.Turret:
						score = GameData.Enemy_Turret_Score;
						break;
				default:
						score = GameData.Enemy_Weak_Score;
						break;
				}
				return score;
		}
}
