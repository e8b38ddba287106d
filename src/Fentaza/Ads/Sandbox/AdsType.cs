namespace Fentaza.Ads.Sandbox
{
    /// <summary>
    /// Order differs from Fentaza.Ads.AdsType, so int values do not correspond.
    /// </summary>
    public enum AdsType
    {
        Banner,
        Intersitital,
        Video,
        RewardedVideo
    }
}
