/*
 * Spawns a pooled checkpoint at this transform every 100 distance units during Play, triggering 65
 * units before each threshold is reached.
 */
using UnityEngine;
using DarkTonic.CoreGameKit;

public class CheckPointSpawner : OverridableMonoBehaviour
{
	Transform thisTransform;

	public Transform objectToSpawn;

	float currentDistance;

	private int spawnDelay = 100;
	private int spawnMultiplier = 100;

	void Awake()
	{
		thisTransform = transform;
	}

	public override void UpdateMe()
	{
		if (GameController.currentGameState == GameplayState.Play)
		{
			// With spawnDelay at 100, the first spawn comes once distance passes 35 and the next
			// once it passes 135, with at most one spawn per frame.
			if (GameController.currentDistance + 65f > spawnDelay)
			{
				spawnDelay += spawnMultiplier;
				PoolBoss.SpawnInPool(objectToSpawn, thisTransform.position, Quaternion.identity);
			}
		}
	}
}
