// Stand-in for NGUI's NGUITools: helpers for game objects and cameras.
using UnityEngine;

public static class NGUITools
{
    /// <summary>Activates or deactivates the object; a missing object is skipped.</summary>
    public static void SetActive(GameObject go, bool state)
    {
        if (go == null)
        {
            return;
        }
        go.SetActive(state);
    }

    /// <summary>
    /// The camera that draws the layer: the main camera if its culling mask takes the layer,
    /// otherwise the first other camera that does; null when none does.
    /// </summary>
    public static Camera FindCameraForLayer(int layer)
    {
        int layerMask = 1 << layer;
        Camera main = Camera.main;
        if (main != null && (main.cullingMask & layerMask) != 0)
        {
            return main;
        }
        foreach (Camera camera in Object.FindObjectsOfType<Camera>())
        {
            if (camera != main && (camera.cullingMask & layerMask) != 0)
            {
                return camera;
            }
        }
        return null;
    }
}
