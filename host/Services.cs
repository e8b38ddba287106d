// The service parts of the game scene (ads, KadoSaku, sharing, screenshots, sign-in, reminders, app
// checks) and the SDK test scenes.
using UnityEngine;

namespace Host
{
    public static partial class Scenes
    {
        static void ServiceScenes()
        {
        }

        static void ServiceParts(Transform ui)
        {
        }
    }
}
