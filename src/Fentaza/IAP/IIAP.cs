namespace Fentaza.IAP
{
    /// <summary>
    /// T is bounded by IAPResult, so each callback receives IAPResult or a subtype.
    /// </summary>
    public delegate void IAPDelegate<T>(T result) where T : IAPResult;

    /// <summary>
    /// The interface to handle all IAPstuff.
    /// </summary>
    public interface IIAP
    {
        /// <summary>
        /// This method will called in start of the game. This function will do stuff related to init IAP.
        /// </summary>
        void Init(IAPDelegate<IAPResult> callback = null);

        /// <summary>
        /// This method will trigger the purchase stuff.
        /// </summary>
        /// <param name="itemId">Item identifier.</param>
        void Purchase(string itemId, IAPDelegate<IAPTransactionResult> callback = null);

        /// <summary>
        /// This function will restoring any product related with the user.
        /// Ex : buy premium pack(dont hide/turn off advertising), then restore to purchase will re-active the hide ad prevention
        /// </summary>
        /// <param name="callback">Callback.</param>
        void RestorePurchase(IAPDelegate<IAPRestoreResult> callback = null);

        /// <summary>
        /// Every method returns void and reports through a callback that defaults to null, so a
        /// call made without one gives nothing back.
        /// </summary>
        void GetLocalizedPrice(string itemId, IAPDelegate<IAPPriceResult> callback = null);
    }  
}
