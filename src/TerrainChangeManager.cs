/*
 * On each environment change, loads the Ferr2D terrain material named after the environment from
 * the terrain path and applies it to the assigned path terrain.
 */
using UnityEngine;

public class TerrainChangeManager : MonoBehaviour {

    public Ferr2DT_PathTerrain Terrain;

    void OnEnable()
    {
        GameplayEventsManager.OnEnvironmentChangeEvent += HandleOnEnvironmentChange;
    }

    void OnDisable()
    {
        GameplayEventsManager.OnEnvironmentChangeEvent -= HandleOnEnvironmentChange;
    }

    void HandleOnEnvironmentChange (EnvironmentName name)
    {
        Ferr2DT_TerrainMaterial mat = Resources.Load<Ferr2DT_TerrainMaterial>(GamePath.TerrainPath + name.ToString());
        Terrain.SetMaterial(mat);
    }
}
