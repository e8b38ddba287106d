/*
 * Spawns one pooled object at this spawner's position during Play once the current distance comes
 * within 65 of GameData.LastSavedDistance, if GameData.isSpawnDestroyedTank is set, then disables
 * itself.
 */
using UnityEngine;
using DarkTonic.CoreGameKit;
using DarkTonic.MasterAudio;

public class LastTankSpawner : OverridableMonoBehaviour {

	private Transform thisTransform;
	public Transform objectToSpawn;
	private bool hasSpawningLastPosition;

	void Awake()
	{
		thisTransform = transform;
	}

	public override void UpdateMe()
	{
		// For example, with LastSavedDistance 500 the spawn happens once currentDistance reaches
		// 435.
		if (GameData.isSpawnDestroyedTank &&
		    GameController.currentGameState == GameplayState.Play &&
		    GameController.currentDistance + 65 >= GameData.LastSavedDistance &&
		    hasSpawningLastPosition == false) {

			PoolBoss.SpawnInPool (objectToSpawn, thisTransform.position, Quaternion.identity);

			hasSpawningLastPosition = true;

			// The flag and disabling both ensure a single spawn.
			this.enabled = false;
		}
	}
}
