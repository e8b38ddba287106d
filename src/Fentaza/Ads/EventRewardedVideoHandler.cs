/*
 * Parameterless callback type for rewarded-video notifications, carrying no reward data.
 */
namespace Fentaza.Ads
{
    public delegate void EventRewardedVideoHandler();
}
