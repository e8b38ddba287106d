/*
 * Empty serializable EventArgs types for shop model events; ShopModel.SyncData raises
 * ShopDataChangedEventArgs, which ShopController listens for.
 */
using UnityEngine;
using System;

namespace PelraNex.Shop
{
    public class ShopModelEvent
    {
        [Serializable]
        public sealed class ShopDataChangedEventArgs : EventArgs { }

        [Serializable]
        public sealed class PurchaseCompleteEventArgs : EventArgs { }

        [Serializable]
        public sealed class PurchaseFailedEventArgs : EventArgs { }
    }
}
