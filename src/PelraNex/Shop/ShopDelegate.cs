namespace PelraNex.Shop
{
    /// <summary>
    /// Parameterless callbacks for the static purchase events on ShopSystem.
    /// </summary>
    public class ShopDelegate
    {
        // This delegate can be used to point to methods which return nothing and take nothing.
        public delegate void TryingPurchaseHandle();
        public delegate void PurchaseCompleteHandle();
        public delegate void PurchaseFailedHandle();
    }
}
