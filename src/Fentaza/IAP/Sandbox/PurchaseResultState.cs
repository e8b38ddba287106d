/*
 * Fixed purchase outcome: always succeed, fail or cancel; zero matches none.
 */
namespace Fentaza.IAP.Sandbox
{
    public enum PurchaseResultState
    {
        AlwaysSuccess = 1,
        AlwaysFailed,
        AlwaysCancelled
    }
}
