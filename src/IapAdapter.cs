/*
 * Wraps store purchase and restore calls and maps each result to Success, Cancelled or Failed for
 * the caller. A successful purchase is also logged through AnalyticManager.OnTransaction before
 * the callback runs.
 */
using System;
using Fentaza.IAP;

public class IapAdapter {
	public static void Purchase( string itemKey , Action<IapProcessType> callback ){
		IapProcessType iapProcessType = IapProcessType.Failed;
		TTIAP.Purchase(itemKey, (IAPTransactionResult result) => {
			if(result.IsSuccess){
				// Strips a fixed product-id prefix so that the short item id is logged as the tank
				// name.
				string itemId = result.ItemId.Replace("com.fentaza.touchtankgame.",string.Empty);
				PelraNex.Utils.Singleton<AnalyticManager>.instance.OnTransaction(
					itemId,
					AnalyticHelper.buttonLocation,
					BuyType.IAP);
				iapProcessType = IapProcessType.Success;
			} else if(result.IsCancelled) {
				iapProcessType = IapProcessType.Cancelled;
			} else {
				iapProcessType = IapProcessType.Failed;
			}

			// The callback is optional for purchases, and the transaction is logged even when it
			// is null.
			if( callback != null ){
				callback(iapProcessType);
			}
		});
	}

	public static void RestorePurchase( Action<IapRestore> callback ){
		IapProcessType iapProcessType = IapProcessType.Failed;
		TTIAP.RestorePurchase( (IAPRestoreResult result) => {
			if(result.IsSuccess){
				iapProcessType = IapProcessType.Success;
			} else if(result.IsCancelled) {
				iapProcessType = IapProcessType.Cancelled;
			} else {
				iapProcessType = IapProcessType.Failed;
			}
			// The item id list is passed on as received, whatever the outcome.
			callback( new IapRestore( iapProcessType, result.ItemIds ) );
		});
	}
}
