public enum AchievementClaimType
{
    FAILED
}
