/*
 * Single shared purchase handler. TryingPurchase records the requesting controller and model,
 * raises onTryingPurchase and starts a purchase chosen by the model's shop type. An IAP purchase
 * reports its outcome through a callback. An install-app item counts as purchased when its package
 * is already installed; otherwise a cross-promotion starts and no outcome is reported. Completion
 * and failure both show a notification, notify the controller and raise their static event.
 * Completion also records the item key as true in TouchTankPreferences and saves it.
 */
using PelraNex.Utils;

namespace PelraNex.Shop
{
    public class ShopSystem : Singleton<ShopSystem>, IShopSystem
    {
        private IShopController shopController;
        private IShopModel shopModel;

        public static event ShopDelegate.TryingPurchaseHandle onTryingPurchase;
        public static event ShopDelegate.PurchaseCompleteHandle onPurchaseComplete;
        public static event ShopDelegate.PurchaseFailedHandle onPurchaseFailed;

        public void TryingPurchase(IShopController shopController, IShopModel shopModel)
        {
            // The outcome handlers read these fields when they run, so they act on the most recent
            // request.
            this.shopController = shopController;
            this.shopModel = shopModel;

            DoPurchaseItem();
        }

        private void DoPurchaseItem()
        {
            if (onTryingPurchase != null)
                onTryingPurchase();

            switch (shopModel.getShopType)
            {
                case ShopType.Iap:
                    // Any result other than Success counts as a failure.
                    IapAdapter.Purchase(shopModel.getItemKey, (IapProcessType obj) =>
                    {
                        if (obj == IapProcessType.Success)
                            OnPurchaseComplete();
                        else
                            OnPurchaseFailed();
                    });
                    break;
                case ShopType.InstallApp:
                    // This branch requires the model to be a TankModel; any other model with this
                    // shop type throws on the cast.
                    TankCrossApp tankCrossApp = ((TankModel)shopModel).getCrossApp;
                    if (tankCrossApp.IsPackageInstalled())
                        OnPurchaseComplete();
                    else
                        tankCrossApp.doActionCrossPromote();

                    break;
                default:
                    break;
            }
        }

        private void OnPurchaseFailed()
        {
            AchievementManager.NotificationView.ShowView(NotificationType.IapFailed);
            shopController.PurchaseFailed();

            if (onPurchaseFailed != null)
                onPurchaseFailed();
        }

        private void OnPurchaseComplete()
        {
            AchievementManager.NotificationView.ShowView(NotificationType.IapSuccess);
            shopController.PurchaseComplete();
            TouchTankPreferences.instance.AddData(shopModel.getItemKey, true);
            TouchTankPreferences.instance.SaveData();

            if (onPurchaseComplete != null)
                onPurchaseComplete();
        }
    }
}
