using PelraNex.Shop;
using UnityEngine;

public class TankConstant
{
    public const string TANK_DATABASE_PATH = "Data/TankDatabase";
    /// <summary>
    /// The prefix put before a tank id to form its store item key.
    /// </summary>
    public const string TANK_SHOP_IDENTIFIER = "com.fentaza.touchtankgame.";

    public static string GetShopIdentifier(IShopModel model)
    {
        return model.getItemKey;
    }
    
    /// <summary>
    /// Builds a store key from a tank id, for example "t1" becomes "com.fentaza.touchtankgame.t1".
    /// </summary>
    public static string GetShopIdentifier(string id)
    {
        return TANK_SHOP_IDENTIFIER + id;
    }

    /// <summary>
    /// Returns the tank id unchanged; the 2 only sets the initial buffer capacity.
    /// </summary>
    public static string GetTankIdentifier(string tankId)
    {
        System.Text.StringBuilder sb = new System.Text.StringBuilder(2);
        
        sb.Append(tankId);

        return sb.ToString();
    }
}
