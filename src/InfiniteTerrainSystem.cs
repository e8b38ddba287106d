using UnityEngine;

/// <summary>
/// Endless ground: the terrain object is carried along under the camera, so there is always ground
/// ahead of the tank. heightVariance is how far the ground may rise and fall (the waves set it
/// through TerrainLevelManager); the ground here stays level, so it is only kept.
/// </summary>
public class InfiniteTerrainSystem : MonoBehaviour
{
    public float heightVariance;

    void LateUpdate()
    {
        Camera view = Camera.main;
        if (view != null)
        {
            transform.position = new Vector3(view.transform.position.x, transform.position.y, transform.position.z);
        }
    }
}
