// The shop parts of the game scene (garage list, purchases, rental, starter pack) and the gacha scene.
using UnityEngine;

namespace Host
{
    public static partial class Scenes
    {
        static void ShopParts(Transform ui)
        {
        }

        // ---- scene 4: the gacha ----
        static void GachaScene()
        {
            Camera();
            Essentials();
            Make("UpdateManager").AddComponent<UpdateManager>();
            Make("StateManager").AddComponent<StateManager>();
        }
    }
}
