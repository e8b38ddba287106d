/*
 * Keeps at most one pooled enemy alive per spawner during Play. The first spawn waits FirstDelay,
 * measured from the first Play frame. When the tracked enemy deactivates, a random delay between
 * MinRandomDelay and MaxRandomDelay starts before the next spawn, and each spawn lowers that
 * maximum by 0.5.
 */
using UnityEngine;
using DarkTonic.CoreGameKit;

public class EnemySpawner : OverridableMonoBehaviour
{
	Transform thisTransform;

	public Transform enemyToSpawn;

	[Space(10), Header("General")]

	Transform currentSpawned;

	//delay between kill and spawn
	float currentDelay;

	public float MinRandomDelay;
	public float MaxRandomDelay;
	public float FirstDelay;

	bool firstSpawn = true;

	public bool IsLimitAngle;
	public float AngleLimit;
	public float raycastDistance;
	public LayerMask LayerToHit;

	void Awake()
	{
		thisTransform = transform;
	}

	public override void UpdateMe()
	{
		if (GameController.currentGameState == GameplayState.Play)
		{
			if (firstSpawn)
			{
				firstSpawn = false;
				currentDelay = Time.time + FirstDelay;
			}

			if (Time.time > currentDelay && currentSpawned == null)
			{
				//you need to limit the angle of slope that you use to place enemy
				if (IsLimitAngle)
				{
					// A miss leaves the normal at zero, so Atan2 gives 0 and the spawn passes. The
					// angle is measured from vertical, so flat ground (normal 0,1) gives 0°, and a
					// rejected spawn is retried on the next frame.
					RaycastHit2D ray = Physics2D.Raycast(thisTransform.position, Vector2.down, raycastDistance, LayerToHit);
					float angle = Mathf.Abs(Mathf.Atan2(ray.normal.x, ray.normal.y) * Mathf.Rad2Deg);

					if (angle > AngleLimit)
					{
						return;
					}
				}

				//shorten the max spawn delay
				MaxRandomDelay = Mathf.Clamp(MaxRandomDelay - 0.5f, MinRandomDelay, MaxRandomDelay);

				//spawn the object
				currentSpawned = PoolBoss.SpawnInPool(enemyToSpawn, thisTransform.position, Quaternion.identity);
			}
			else if (currentSpawned != null)
			{
				// An inactive object counts as gone, which frees the slot and starts the random
				// delay.
				if (!currentSpawned.gameObject.activeSelf)
				{
					currentSpawned = null;
					currentDelay = Time.time + randomDelayTime();
				}
			}
		}
	}

	float randomDelayTime()
	{
		return UnityEngine.Random.Range(MinRandomDelay, MaxRandomDelay);
	}
}
