using UnityEngine;

public class KadoPointList : MonoBehaviour
{
    public const string DefaultKadoSakuPoint = "???";

    /// <summary>
    /// The KadoSaku points the user holds for the achievement id.
    /// </summary>
    public static string GetKadoSakuPoint(string achievementId)
    {
        return KadoSaku6.Api.KS.User.GetPoint(achievementId).ToString();
    }
}
