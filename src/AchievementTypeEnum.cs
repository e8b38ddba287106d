/// <summary>
/// An achievement comparison kind; GREATER is its only member and its default.
/// </summary>
public enum AchievementTypeEnum
{
    GREATER
}
