using UnityEngine;

public class KadoPointList : MonoBehaviour
{
    public const string DefaultKadoSakuPoint = "???";

    /// <summary>
    /// Returns DefaultKadoSakuPoint for every achievement id.
    /// </summary>
    public static string GetKadoSakuPoint(string achievementId)
    {
        var result = DefaultKadoSakuPoint;

        return result;
    }
}
