/// <summary>
/// Two video sources: ContinuePlaying (0) and FreeCoinResultPage (1).
/// </summary>
public enum VideoSourceType
{
    ContinuePlaying,
    FreeCoinResultPage
}
