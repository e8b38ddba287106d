// The shop parts of the game scene (garage list, purchases, rental, starter pack) and the gacha scene.
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
    public static partial class Scenes
    {
        /// <summary>The garage: the tank list and the panel of the centred tank, opened as a view.</summary>
        static void Garage(Transform ui)
        {
            CurrentTankShopView garage = Make("Garage", ui).AddComponent<CurrentTankShopView>();
            GameObject panel = MakeUI("GaragePanel", garage.transform, false);
            Set(garage, "viewObj", panel);
            Set(garage, "objName", TextOn("TankName", panel.transform));
            Set(garage, "countUnlockedObj", TextOn("OwnedCount", panel.transform));
            Set(garage, "buttonChoose", MakeUI("ChooseButton", panel.transform).AddComponent<Button>());
            Set(garage, "buttonBuy", MakeUI("BuyButton", panel.transform).AddComponent<Button>());
            Set(garage, "textTankPrice", TextOn("Price", panel.transform));
            Set(garage, "textOptionalDescription", TextOn("Description", panel.transform));
        }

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
