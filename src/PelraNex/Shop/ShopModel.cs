/*
 * Base shop model. Subclasses supply the item key, the shop type and purchase completion, and
 * SyncData raises OnShopDataChanged, which a ShopController answers by refreshing its view.
 */
using System;

namespace PelraNex.Shop
{
    public abstract class ShopModel : IShopModel
    {
        public event EventHandler<ShopModelEvent.ShopDataChangedEventArgs> OnShopDataChanged = delegate { };
        public abstract string getItemKey { get; }
        public abstract void PurchaseComplete();
        public abstract ShopType getShopType { get; }

        public virtual void PurchaseFailed() { }

        public void SyncData()
        {
            OnShopDataChanged(this, new ShopModelEvent.ShopDataChangedEventArgs());
        }
    }
}
