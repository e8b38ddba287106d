/*
 * Names which ad backend is used; values start at 1, so zero matches no provider.
 */
namespace Fentaza.Ads
{
    public enum AdsProvider
    {
        AppODeal = 1,
        Vmax,
        EditorSandbox
    }
}
