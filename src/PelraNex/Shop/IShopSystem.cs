namespace PelraNex.Shop
{
    /// <summary>
    /// Base interface of the shop system itself.
    /// </summary>
    public interface IShopSystem
    {
        /// <summary>
        /// Both arguments expose PurchaseComplete and PurchaseFailed, so either can be told the
        /// outcome.
        /// </summary>
        void TryingPurchase(IShopController shopController, IShopModel shopModel);
    }
}
