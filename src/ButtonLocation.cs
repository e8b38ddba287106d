/// <summary>
/// The screen a button is on, as AnalyticHelper.buttonLocation records it.
/// </summary>
public enum ButtonLocation
{
    MainMenu,
    GarageScreen,
    RentTankScreen
}
