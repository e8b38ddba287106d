/*
 * Fills two price labels from the tank model stored under itemKey_StarterPack: the new label shows
 * the model's price, and the old label shows a higher price derived from the discount percentage.
 */
using UnityEngine;
using UnityEngine.UI;

public class StarterPriceComponent : MonoBehaviour
{
    [SerializeField] private string itemKey_StarterPack = string.Empty;

    [SerializeField]
    public Text textOldPrice;

    [SerializeField]
    public Text textNewPrice;

    [SerializeField]
    private float discount;

    private void Start()
    {
        TankModel tankModel = TankDatabase.findTankModel(itemKey_StarterPack);
        string currency = tankModel.getCurrencyCode;
        float price = tankModel.getPrice;

        // Example: a price of 6 with a discount of 40 gives 6 / 60 * 100 = 10, the price before a
        // 40 percent cut.
        float newPrice = (price / (100 - discount)) * 100;

        textOldPrice.text = currency + " " + newPrice;
        textNewPrice.text = currency + " " + price;
    }
}
