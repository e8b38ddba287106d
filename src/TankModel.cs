/*
 * Shop item data for one tank, read from JSON through Newtonsoft.Json and also serializable by
 * Unity. The JSON constructor starts a localized price lookup for Iap items, whose callback fills
 * the price fields; getHowToGet then turns shop type and price into a button label. SetIsAvailable
 * and PurchaseComplete both set isAvailable and call SyncData from the base shop model.
 */
using PelraNex.Utils;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

[System.Serializable]
public class TankModel : PelraNex.Shop.ShopModel
{
    [SerializeField]
    [Newtonsoft.Json.JsonProperty("tankId")]
    private string tankId;
    [SerializeField]
    [Newtonsoft.Json.JsonProperty("tankEnvironment")]
    private EnvironmentName environmentName;
    [SerializeField]
    [Newtonsoft.Json.JsonProperty("tankName")]
    private string tankName;
    [SerializeField]
    [Newtonsoft.Json.JsonProperty("tankDescription")]
    private string tankDescription;
    [SerializeField]
    [Newtonsoft.Json.JsonProperty("imageUrlPath")]
    private string imageUrlPath;
    [SerializeField]
    [Newtonsoft.Json.JsonProperty("isAvailable")]
    private bool isAvailable;
    [SerializeField]
    [Newtonsoft.Json.JsonProperty("shopType")]
    private PelraNex.Shop.ShopType shopType;
    [SerializeField]
    [Newtonsoft.Json.JsonProperty("tankCrossApp")]
    private TankCrossApp tankCrossApp; 
    /// <summary>
    /// These three are excluded from JSON and are written only by the price lookup callback, so
    /// after deserialization they stay null or zero until it runs.
    /// </summary>
    [Newtonsoft.Json.JsonIgnore]
    private string localPrice;
    [Newtonsoft.Json.JsonIgnore]
    private float price;
    [Newtonsoft.Json.JsonIgnore]
    private string currencyCode;

    public TankModel()
    {

    }

    /// <summary>
    /// Newtonsoft.Json builds the object through this constructor, matching parameters to JSON
    /// properties by name, and then sets the remaining JsonProperty fields such as tankDescription
    /// and isAvailable.
    /// </summary>
    [Newtonsoft.Json.JsonConstructor]
    public TankModel(string tankId, string tankName, string imageUrlPath, PelraNex.Shop.ShopType shopType, TankCrossApp tankCrossApp = null)
    {
        this.tankId = tankId;
        this.tankName = tankName;
        this.environmentName = environmentName;
        this.imageUrlPath = imageUrlPath;
        this.shopType = shopType;
        this.tankCrossApp = tankCrossApp;

        // Only Iap items start a price lookup; InstallApp and any other shop type leave the price
        // fields unset.
        switch (this.shopType)
        {
            case PelraNex.Shop.ShopType.Iap:
                {
                    // getItemKey is derived from tankId, so tankId must already be assigned above
                    // this call.
                    retrieveIapPrice(this.getItemKey);
                    break;
                }

            case PelraNex.Shop.ShopType.InstallApp:
                {
                    break;
                }
        }
    }

    [Newtonsoft.Json.JsonIgnore]
    public string getTankId
    {
        get
        {
            return tankId;
        }
    }

    [Newtonsoft.Json.JsonIgnore]
    public EnvironmentName getEnvironmentName
    {
        get
        {
            return environmentName;
        }
    }

    [Newtonsoft.Json.JsonIgnore]
    public string getTankName
    {
        get
        {
            return tankName;
        }
    }

    [Newtonsoft.Json.JsonIgnore]
    public string getTankDescription
    {
        get
        {
            return tankDescription;
        }
    }

    [Newtonsoft.Json.JsonIgnore]
    public string getImageUrlPath
    {
        get
        {
            return imageUrlPath;
        }
    }

    [Newtonsoft.Json.JsonIgnore]
    public bool getIsAvailable
    {
        get
        {
            return isAvailable;
        }
    }

    [Newtonsoft.Json.JsonIgnore]
    public string getLocalPrize
    {
        get
        {
            return localPrice;
        }
    }

    [Newtonsoft.Json.JsonIgnore]
    public TankCrossApp getCrossApp
    {
        get
        {
            return tankCrossApp;
        }
    }

    /// <summary>
    /// Example traces: an Iap tank whose lookup returned "0.99" yields "0.99"; before the callback
    /// runs, or when the lookup failed, it yields "Buy"; InstallApp yields "Install" or "Claim";
    /// other types yield an empty string.
    /// </summary>
    [Newtonsoft.Json.JsonIgnore]
    public string getHowToGet
    {
        get
        {
            switch (this.shopType)
            {
                case PelraNex.Shop.ShopType.Iap:
                    {
                        if (string.IsNullOrEmpty(this.getLocalPrize))
                        {
                            return "Buy";
                        }

                        return this.getLocalPrize;
                    }

                case PelraNex.Shop.ShopType.InstallApp:
                    {
                        return this.getHowToGetCrossApp();
                    }

                default:
                    {
                        return string.Empty;
                    }
            }
        }
    }

    /// <summary>
    /// Requires tankCrossApp to be set, which only InstallApp tanks reach here with; the label
    /// switches to "Claim" once the linked package reports it is installed.
    /// </summary>
    private string getHowToGetCrossApp()
    {
        string result = "Install";
        if (this.getCrossApp.IsPackageInstalled())
        {
            result = "Claim";
        }
        return result;
    }

    [Newtonsoft.Json.JsonIgnore]
    public float getPrice
    {
        get
        {
            return price;
        }
    }

    [Newtonsoft.Json.JsonIgnore]
    public string getCurrencyCode
    {
        get
        {
            return currencyCode;
        }
    }

    private void retrieveIapPrice(string itemKey)
    {
        // An exception thrown by the lookup call is discarded, so the price fields keep their
        // defaults and getHowToGet shows "Buy".
        try
        {
            Fentaza.IAP.TTIAP.GetLocalizedPrice(this.getItemKey, (result) =>
            {
                // Appending "" converts LocalPrice to a string whatever its type, so getLocalPrize
                // holds text once the callback has run.
                this.localPrice = result.LocalPrice + "";
                this.price = result.Price;
                this.currencyCode = result.CurrencyCode;
            });
        }
        catch (System.Exception)
        {

        }
    }

    public void SetIsAvailable(bool isAvailable)
    {
        this.isAvailable = isAvailable;
        this.SyncData();
    }

    /// <summary>
    /// Called by the shop base on a successful purchase; it marks the tank available and persists
    /// that through SyncData, the same as SetIsAvailable(true).
    /// </summary>
    public override void PurchaseComplete()
    {
        this.isAvailable = true;
        this.SyncData();
    }

    /// <summary>
    /// The key comes from TankConstant applied to tankId; the generator matches it against the
    /// starter pack keys.
    /// </summary>
    [Newtonsoft.Json.JsonIgnore]
    public override string getItemKey
    {
        get
        {
            return TankConstant.GetShopIdentifier(this.getTankId);
        }
    }

    [Newtonsoft.Json.JsonIgnore]
    public override PelraNex.Shop.ShopType getShopType
    {
        get
        {
            return this.shopType;
        }
    }
}
