// Stand-in for the Fentaza billing SDK (Fentaza.IAP.TTIAP): a sandbox store that answers unpaid unless a test switches it.
using System;
using System.Collections.Generic;
using Fentaza.IAP.Sandbox;

namespace Fentaza.IAP
{
    public class IAPResult : EventArgs
    {
        public bool IsSuccess { get; private set; }

        public IAPResult(bool isSuccess)
        {
            IsSuccess = isSuccess;
        }
    }

    public class IAPItemResult : IAPResult
    {
        public string ItemId { get; private set; }

        public IAPItemResult(bool isSuccess, string itemId) : base(isSuccess)
        {
            ItemId = itemId;
        }
    }

    public class IAPTransactionResult : IAPItemResult
    {
        public bool IsCancelled { get; private set; }

        public IAPTransactionResult(bool isSuccess, bool isCancelled, string itemId) : base(isSuccess, itemId)
        {
            IsCancelled = isCancelled;
        }
    }

    public class IAPRestoreResult : IAPResult
    {
        public bool IsCancelled { get; private set; }

        public List<string> ItemIds { get; private set; }

        public IAPRestoreResult(bool isSuccess, bool isCancelled, List<string> itemIds) : base(isSuccess)
        {
            IsCancelled = isCancelled;
            ItemIds = itemIds;
        }
    }

    public class IAPPriceResult : IAPItemResult
    {
        public string LocalPrice { get; private set; }

        public float Price { get; private set; }

        public string CurrencyCode { get; private set; }

        public IAPPriceResult(bool isSuccess, string itemId, string localPrice, float price, string currencyCode)
            : base(isSuccess, itemId)
        {
            LocalPrice = localPrice;
            Price = price;
            CurrencyCode = currencyCode;
        }
    }

    public static class TTIAP
    {
        /// <summary>
        /// How purchases end. Unpaid by default; only a test switches it (by reflection).
        /// </summary>
        internal static PurchaseResultState purchaseState = PurchaseResultState.AlwaysFailed;

        /// <summary>
        /// How a restore ends; a successful restore returns the items bought in this run.
        /// </summary>
        internal static RestoreResultState restoreState = RestoreResultState.Failed;

        /// <summary>
        /// The items the store holds as bought (what a restore returns); a purchase adds to them.
        /// </summary>
        internal static List<string> purchasedItems = new List<string>();

        /// <summary>
        /// The store's price of every item; 0 (the default) means the store gives no price. Only a
        /// test sets it.
        /// </summary>
        internal static float price;

        internal static string currencyCode = "USD";

        public static void Purchase(string itemId, IAPDelegate<IAPTransactionResult> callback)
        {
            PurchaseResultState state = purchaseState;
            SdkCallbacks.Later(() =>
            {
                bool success = state == PurchaseResultState.AlwaysSuccess;
                bool cancelled = state == PurchaseResultState.AlwaysCancelled;
                if (success && !purchasedItems.Contains(itemId))
                {
                    purchasedItems.Add(itemId);
                }
                if (callback != null)
                {
                    callback(new IAPTransactionResult(success, cancelled, itemId));
                }
            });
        }

        public static void RestorePurchase(IAPDelegate<IAPRestoreResult> callback)
        {
            RestoreResultState state = restoreState;
            SdkCallbacks.Later(() =>
            {
                bool success = state == RestoreResultState.Success;
                List<string> items = success ? new List<string>(purchasedItems) : new List<string>();
                if (callback != null)
                {
                    callback(new IAPRestoreResult(success, false, items));
                }
            });
        }

        /// <summary>
        /// Without a price set, every lookup fails (no price, no currency).
        /// </summary>
        public static void GetLocalizedPrice(string itemId, IAPDelegate<IAPPriceResult> callback)
        {
            float amount = price;
            SdkCallbacks.Later(() =>
            {
                if (callback != null)
                {
                    callback(amount > 0f
                        ? new IAPPriceResult(true, itemId, currencyCode + " " + amount.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture), amount, currencyCode)
                        : new IAPPriceResult(false, itemId, null, 0f, null));
                }
            });
        }
    }
}
