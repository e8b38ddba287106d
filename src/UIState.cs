// None must stay 0: it is the default of StateManager.currentState.
public enum UIState
{
    None,
    StarterPack,
    SelectionView,
    News,
    RateUs,
    SelectTank,
    Notification,
    Periodic,
    RentTank,
    Exit
}
