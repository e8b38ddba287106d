using System;

namespace PelraNex.Shop
{
    /// <summary>
    /// Interface for Item in shop pop up ingame.
    /// Generic Type T must be IShopModel.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public interface IShopView<T> where T : IShopModel
    {
        /// <summary>
        /// T is constrained to IShopModel, so a view can read getShopType and getItemKey from the
        /// model it is refreshed with.
        /// </summary>
        void RefreshView(T model);

        //The user interact to the item view. (ex : this item clicked)
        event EventHandler<ShopViewEvent.PurchaseClickEventArgs> OnPurchaseClick;

        void PurchaseComplete();

        void PurchaseFailed();
    }
}
