public enum IapProcessType
{
    Success,
    Failed,
    Cancelled,
    // ShopSystem and RentTankManager test a successful purchase under these names.
    Purchased = Success,
    success = Success
}
