/*
 * Receives the outcome of a purchase attempt: completed or failed.
 */
namespace PelraNex.Shop
{
    public interface IShopController
    {
        void PurchaseFailed();

        void PurchaseComplete();
    }
}
