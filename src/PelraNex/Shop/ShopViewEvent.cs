/*
 * Empty serializable EventArgs types for shop view events; ShopView.PurchaseClick raises
 * PurchaseClickEventArgs, which ShopController handles by starting a purchase.
 */
using UnityEngine;
using System;

namespace PelraNex.Shop
{
    public class ShopViewEvent
    {
        [Serializable]
        public sealed class PurchaseClickEventArgs : EventArgs { }

        [Serializable]
        public sealed class PurchaseCompleteEventArgs : EventArgs { }

        [Serializable]
        public sealed class PurchaseFailedEventArgs : EventArgs { }
    }
}
