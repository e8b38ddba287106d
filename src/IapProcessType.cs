/// <summary>
/// Three results of an in-app purchase: success, failure or cancellation.
/// </summary>
public enum IapProcessType
{
    Success,
    Failed,
    Cancelled
}
