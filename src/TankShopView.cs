/*
 * Displays one tank shop item: RefreshView stores the model, loads the sprite from Resources at
 * the model's image path, and tints it white when the tank is available or black when it is not.
 */
using PelraNex.Shop;
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class TankShopView : PelraNex.Shop.ShopView<TankModel>
{
    [SerializeField]
    private TankModel model;

    [SerializeField]
    private Image tankImage;


    public TankModel getModel
    {
        get
        {
            return model;
        }
    }

    private void refreshImage(bool isUnlocked)
    {
        if (isUnlocked)
        {
            tankImage.color = Color.white;
        }
        else
        {
            tankImage.color = Color.black;
        }
    }

    public override void RefreshView(TankModel model)
    {
        this.model = model;
        this.tankImage.sprite = Resources.Load<Sprite>(model.getImageUrlPath);
        refreshImage(model.getIsAvailable);
    }
}
