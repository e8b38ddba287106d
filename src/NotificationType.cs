/// <summary>
/// Twelve notice kinds: a process notice, then outcomes of login, achievement claims, purchases and
/// restores.
/// </summary>
public enum NotificationType
{
    Process,
    LoginSuccess,
    LoginFailed,
    LoginCancelled,
    AchievementClaimSuccess,
    AchievementAlreadyClaim,
    AchievementClaimFailed,
    IapSuccess,
    IapFailed,
    IapCancelled,
    RestoreSuccess,
    RestoreFailed
}
