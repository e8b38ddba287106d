using System;

namespace PelraNex.Shop
{
    /// <summary>
    /// Interface that represent shop ingame model. This will be used in ShopSystem.
    /// </summary>
    public interface IShopModel
    {
        /// <summary>
        /// Every purchasable model reports a ShopType, as the ShopType enum requires of each item.
        /// </summary>
        ShopType getShopType { get; }

        void PurchaseComplete();

        void PurchaseFailed();

        string getItemKey { get; }

        event EventHandler<ShopModelEvent.ShopDataChangedEventArgs> OnShopDataChanged;
    }
}
