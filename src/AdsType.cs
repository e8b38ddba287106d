/// <summary>
/// Three ad formats, numbered 0 to 2: interstitial, video and banner.
/// </summary>
public enum AdsType
{
    Interstitial,
    Video,
    Banner
}
