/*
 * Two-way cache outcome; Success is zero, so it is the default.
 */
namespace Fentaza.Ads.Sandbox
{
    public enum CacheResultState
    {
        Success,
        Failed
    }
}
