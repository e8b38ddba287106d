/*
 * Connects one shop model to one view and forwards purchase requests to a shop system. The
 * constructor subscribes to the view's purchase click and the model's data-changed event, then
 * refreshes the view once. A click passes this controller and its model to the system. The system
 * later calls PurchaseComplete or PurchaseFailed, and each of these updates the model before the
 * view.
 */
using UnityEngine;

namespace PelraNex.Shop
{
    public class ShopController<T, U> : IShopController where T : IShopModel where U : IShopView<T>
    {
        [SerializeField]
        private T model;
        [SerializeField]
        private U view;
        private IShopSystem system;

        public T getModel { get { return model; } }
        public U getView { get { return view; } }

        public ShopController(T model, U view, IShopSystem system)
        {
            this.model = model;
            this.view = view;
            this.system = system;

            this.view.OnPurchaseClick += View_OnPurchaseClick;
            this.model.OnShopDataChanged += Model_OnShopDataChanged;

            syncView();
        }

        void Model_OnShopDataChanged(object sender, ShopModelEvent.ShopDataChangedEventArgs e)
        {
            syncView();
        }

        void View_OnPurchaseClick(object sender, ShopViewEvent.PurchaseClickEventArgs e)
        {
            system.TryingPurchase(this, model);
        }

        public virtual void PurchaseFailed()
        {
            model.PurchaseFailed();
            view.PurchaseFailed();
        }

        public virtual void PurchaseComplete()
        {
            model.PurchaseComplete();
            view.PurchaseComplete();
        }

        private void syncView()
        {
            view.RefreshView(model);
        }
    }
}
