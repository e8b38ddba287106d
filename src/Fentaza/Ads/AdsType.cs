namespace Fentaza.Ads
{
    /// <summary>
    /// Int values differ from Fentaza.Ads.Sandbox.AdsType, so convert between them by name, not by
    /// cast.
    /// </summary>
    public enum AdsType
    {
        RewardedVideo,
        Interstitial,
        Banner,
        Video
    }
}
