// Stand-in for NGUI's NGUITools: helpers for game objects.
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
}
