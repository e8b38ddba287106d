/*
 * Copies each float value this world-variable listener receives into the height variance of the
 * InfiniteTerrainSystem on the same object.
 */
using UnityEngine;
using DarkTonic.CoreGameKit;

public class TerrainLevelManager : WorldVariableListener
{
	InfiniteTerrainSystem thisTerrainGenerator;

	void Awake()
	{
		thisTerrainGenerator = GetComponent<InfiniteTerrainSystem>();
	}

	public override void UpdateFloatValue(float newValue, float oldVal)
	{
		// Updates are ignored when no terrain system is attached.
		if(thisTerrainGenerator != null)
		{
			thisTerrainGenerator.heightVariance = newValue;
		}
	}
}
