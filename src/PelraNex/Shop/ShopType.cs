using System;
using System.Collections.Generic;

using Fentaza.IAP;
using Fentaza.PushNotification;
using Fentaza.Social;

namespace PelraNex.Shop
{
    /// <summary>
    /// List of Shop Type. 
    /// Every item/list/stuff that want to be purchaseable , must have type.
    /// Ex : IAP Backpack item, box coin item, etc.
    /// </summary>
    public enum ShopType
    {
        /// <summary>
        /// Values are implicit from 0 in declaration order; inserting a member renumbers those
        /// after it and changes any stored int.
        /// </summary>
        Iap,
        InstallApp,
        Like,
        Follow,
        GOLD
    }
}
