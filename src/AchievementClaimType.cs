/// <summary>
/// Two outcomes of claiming an achievement; FAILED is 0, so it is the default.
/// </summary>
public enum AchievementClaimType
{
    FAILED,
    SUCCESS
}
