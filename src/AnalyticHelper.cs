/// <summary>
/// The screen of the last button the player clicked, logged as the source of a purchase.
/// </summary>
public static class AnalyticHelper
{
    public static ButtonLocation buttonLocation { get; set; }
}
