/// <summary>
/// Two ways of buying: an in-app purchase (IAP) or the gacha.
/// </summary>
public enum BuyType
{
    IAP,
    Gacha
}
