/// <summary>
/// Nine power-up kinds; None is 0, so it is the default.
/// </summary>
public enum PowerUpType
{
    None,
    Normal,
    Spread,
    Shotgun,
    Health,
    Coin,
    Distance,
    Nuclear,
    Shield
}
