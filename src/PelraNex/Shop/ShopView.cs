/*
 * Base MonoBehaviour view for a shop item. Subclasses draw the model in RefreshView, PurchaseClick
 * raises OnPurchaseClick for the controller, and the purchase result hooks do nothing by default.
 */
using UnityEngine;
using System;

namespace PelraNex.Shop
{
    public abstract class ShopView<T> : MonoBehaviour, IShopView<T> where T : IShopModel
    {
        public event EventHandler<ShopViewEvent.PurchaseClickEventArgs> OnPurchaseClick = delegate { };

        public abstract void RefreshView(T model);

        public virtual void PurchaseComplete() { }
        public virtual void PurchaseFailed() { }

        public virtual void PurchaseClick()
        {
            OnPurchaseClick(this, new ShopViewEvent.PurchaseClickEventArgs());
        }
    }
}
