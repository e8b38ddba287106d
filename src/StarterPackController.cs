/*
 * Offers a one-time starter pack of three tanks plus coins. On game over it shows the pack on
 * every third play, but only within the first day after the first play and only while the pack has
 * not been bought; outside that window or after a purchase, the object destroys itself at Start.
 * Buying goes through IapAdapter. On success the code stores ownership flags for the pack and its
 * three tanks, saves, adds coins, closes the view and rebuilds the tank shop.
 */
using UnityEngine;
using UnityEngine.UI;

public class StarterPackController : MonoBehaviour
{
    public const string itemKey_StarterPack = "com.fentaza.touchtankgame.starterpack";



    /// <summary>
    /// Tank ids of the pack contents. Each id is looked up in TankDatabase for its image, and each
    /// is stored as a flag on purchase.
    /// </summary>
    public static string[] itemKey = new string[] { "com.fentaza.touchtankgame.57", 
                                        "com.fentaza.touchtankgame.42", 
                                        "com.fentaza.touchtankgame.513"};

    #region Private Field Declaration

    [SerializeField]
    private Image view_1;

    [SerializeField]
    private Image view_2;

    [SerializeField]
    private Image view_3;

    [SerializeField]
    public Text textOldPrice;

    [SerializeField]
    public Text textNewPrice;

    [SerializeField]
    private string _localPrice;

    [SerializeField]
    private float discount;

    private readonly string defaultPrice = "BUY";

    [SerializeField]
    private StarterPackView starterPackView;

    [SerializeField]
    private SelectionView selectionView;

    [SerializeField]
    private NotificationViewComponent notificationView;

    #endregion

    /// <summary>
    /// Coins added through GameplayEventsManager.ChangeCoin after a successful purchase.
    /// </summary>
    private int bonusCoin = 2000;

    private string localPrice
    {
        get
        {
            return _localPrice;
        }
        set
        {
            // Setting the price also writes it to the new-price label.
            _localPrice = value;
            textNewPrice.text = value;
        }
    }

    private void OnEnable()
    {
        GameplayEventsManager.OnGameStateChangeEvent += onGameStateChangeHandler;
    }

    private void OnDisable()
    {
        GameplayEventsManager.OnGameStateChangeEvent -= onGameStateChangeHandler;
    }

    private void onGameStateChangeHandler(GameplayState state)
    {
        switch (state)
        {
            case GameplayState.GameOver:

                if (GameData.PlayCount == 0)
                {
                    return;
                }

                // Skips the offer once the difference between now and the first play reports one
                // or more whole days.
                if (AnalyticValidate.GetDiferentDate(System.DateTime.Now, GameData.FirstPlay).Days >= 1)
                {
                    return;
                }

                if (TouchTankPreferences.instance.GetData<bool>(itemKey_StarterPack, false))
                {
                    return;
                }

                // Example: play counts 3, 6 and 9 show the offer, while 4 does not.
                if (GameData.PlayCount % 3 == 0)
                {
                    ShowOffer();
                }

                break;
        }
    }

    void Start()
    {
        if (AnalyticValidate.GetDiferentDate(System.DateTime.Now, GameData.FirstPlay).Days >= 1
            || TouchTankPreferences.instance.GetData<bool>(itemKey_StarterPack, false))
        {
            DestroyImmediate(this.gameObject);
        }
    }

    public void ShowOffer()
    {
        // Reads the catalogue the garage loaded; a new one would drop the store prices that the
        // pack's price label reads.
        // Starts as "BUY" and shows the store price only if the price callback runs before this
        // returns.
        localPrice = retrieveIapPrice(itemKey_StarterPack);
        // Loads each tank's sprite from Resources, using the image path of its model.
        view_1.sprite=Resources.Load<Sprite>(TankDatabase.findTankModel(itemKey[0]).getImageUrlPath);
        view_2.sprite=Resources.Load<Sprite>(TankDatabase.findTankModel(itemKey[1]).getImageUrlPath);
        view_3.sprite=Resources.Load<Sprite>(TankDatabase.findTankModel(itemKey[2]).getImageUrlPath);
        starterPackView.ShowView();
    }

    public void ButtonBuyClick()
    {
        IapAdapter.Purchase(itemKey_StarterPack, (obj) =>
        {
            if (obj == IapProcessType.Success)
            {
                TouchTankPreferences.instance.AddData<bool>(itemKey_StarterPack, true);
                TouchTankPreferences.instance.AddData<bool>(itemKey[0], true);
                TouchTankPreferences.instance.AddData<bool>(itemKey[1], true);
                TouchTankPreferences.instance.AddData<bool>(itemKey[2], true);
                // SaveData also writes GameData through PreferencesController, so the flags and
                // the rest of the state are stored together.
                TouchTankPreferences.instance.SaveData();
                GameplayEventsManager.ChangeCoin(bonusCoin);

                notificationView.ShowView(NotificationType.IapSuccess);
                CloseView();
                // Rebuilds the shop so that it reflects the flags just stored.
                FindObjectOfType<TankShopGenerator>().RegenerateAllTank();
            }
            else
            {
                notificationView.ShowView(NotificationType.IapFailed);
            }
        });
        // Runs as soon as Purchase returns, not after the callback, and puts back the price read
        // in ShowOffer.
        textNewPrice.text = localPrice;
    }

    public void ButtonClose()
    {
        // Only the yes answer closes the pack; the no answer passes null, so the pack stays open.
        selectionView.ShowView(() =>
        {
            CloseView();
        }, null);
    }

    private void CloseView()
    {
        starterPackView.HideView();
    }

    private string retrieveIapPrice(string itemKey)
    {
        string price = this.defaultPrice;

        try
        {
            Fentaza.IAP.TTIAP.GetLocalizedPrice(itemKey, delegate (Fentaza.IAP.IAPPriceResult result)
            {
                price = result.LocalPrice;
            });
        }
        catch (System.Exception)
        {
        }

        // If the lookup throws, the exception is dropped and the default label is returned.
        return price;
    }
}
