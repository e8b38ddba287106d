// Stand-in for Ferr2D terrain (Ferr2DT_PathTerrain, Ferr2DT_TerrainMaterial): the terrain keeps the material it is given; no mesh is built.
using UnityEngine;

/// <summary>A terrain material asset (edge and fill art), known by its name.</summary>
public class Ferr2DT_TerrainMaterial : Object
{
}

public class Ferr2DT_PathTerrain : MonoBehaviour
{
    [SerializeField]
    private Ferr2DT_TerrainMaterial terrainMaterial;

    public Ferr2DT_TerrainMaterial TerrainMaterial
    {
        get { return terrainMaterial; }
    }

    /// <summary>Uses the material from now on (null leaves the terrain without one).</summary>
    public void SetMaterial(Ferr2DT_TerrainMaterial aMaterial)
    {
        terrainMaterial = aMaterial;
    }
}
