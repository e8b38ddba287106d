/*
 * Event-driven purchase service: Init, Purchase, Restore and GetLocalizedPrice return nothing and
 * report through the matching events. Three flags expose initialization underway, readiness, and a
 * purchase in progress.
 */
using System;

namespace Fentaza.IAP
{
    public interface IIAPService
    {
        event EventHandler<IAPResult> onInitComplete;

        event EventHandler<IAPTransactionResult> onPurchaseComplete;

        /// <summary>
        /// Failures carry an IAPItemResult rather than a transaction result.
        /// </summary>
        event EventHandler<IAPItemResult> onPurchaseFailed;

        event EventHandler<IAPItemResult> onFakePurchase;

        event EventHandler<IAPRestoreResult> onRestoreComplete;

        event EventHandler<IAPPriceResult> onGetPrice;

        bool IsInitInProcess { get; }

        bool IsIAPready { get; }

        bool IsIAPinProcess { get; }

        void Init();

        void Destroy();

        void Purchase(string itemID);

        void Restore();

        void GetLocalizedPrice(string itemID);
    }
}
