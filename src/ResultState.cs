// Idle must stay 0: it is the default of ResultManager.CurrentResultState.
public enum ResultState
{
    Idle,
    Prize
}
