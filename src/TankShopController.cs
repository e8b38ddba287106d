/*
 * Binds one TankModel to its TankShopView through the base shop controller and adds lookups that
 * match by tank id.
 */
using UnityEngine;

[System.Serializable]
public class TankShopController : PelraNex.Shop.ShopController<TankModel, TankShopView>
{
    public TankShopController(TankModel model, TankShopView view, PelraNex.Shop.IShopSystem system) : base(model, view, system)
    {
    }

    public bool findByView(TankShopView view)
    {
        // This compares the id of this controller's view's model, not of its own model, with the
        // given view's model id.
        if (getView.getModel.getTankId == view.getModel.getTankId)
        {
            return true;
        }
        return false;
    }

    public bool findByModel(TankModel model)
    {
        if (getModel.getTankId == model.getTankId)
        {
            return true;
        }
        return false;
    }
}
