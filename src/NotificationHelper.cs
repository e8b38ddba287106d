/// <summary>
/// Maps notification types to localized text. Each property looks up its key through
/// LocalizeFactory on every read, so the text always matches the current language. GetNotification
/// picks the property that matches a NotificationType.
/// </summary>
public class NotificationHelper {
	public static string Process => LocalizeFactory.GetText("PROCESSING");

	public static string SuccessLogin => LocalizeFactory.GetText("LOGIN SUCCESS");

	public static string FailedLogin => LocalizeFactory.GetText("LOGIN FAILED");

	public static string CancelLogin => LocalizeFactory.GetText("LOGIN CANCELLED");

	public static string SuccessClaimAchievement => LocalizeFactory.GetText("ACHIEVEMENT CLAIM SUCCESS");

	public static string AlreadyClaimAchievement => LocalizeFactory.GetText("ACHIEVEMENT ALREADY CLAIMED");

	public static string FailedClaimAchievement => LocalizeFactory.GetText("ACHIEVEMENT CLAIM FAILED");

    public static string IapSuccess => LocalizeFactory.GetText("TRANSACTION SUCCESS");
    public static string IapFailed => LocalizeFactory.GetText("TRANSACTION FAILED");
    public static string IapCancelled => LocalizeFactory.GetText("TRANSACTION CANCELLED");

	public static string RestoreSuccess => LocalizeFactory.GetText("RESTORE SUCCESS");
	public static string RestoreFailed => LocalizeFactory.GetText("RESTORE FAILED");

	/// <summary>
	/// Each listed type maps to one property. A type with no case falls to default and returns
	/// string.Empty, which the view would show as a blank message.
	/// </summary>
	public static string GetNotification (NotificationType notificationType) {
		var result = string.Empty;

		switch (notificationType) {
			case NotificationType.Process:
			result = Process;
			break;
			
			case NotificationType.LoginSuccess:
			result = SuccessLogin;
			break;

			case NotificationType.LoginFailed:
			result = FailedLogin;
			break;

			case NotificationType.LoginCancelled:
			result = CancelLogin;
			break;
		
			case NotificationType.AchievementClaimSuccess:
			result = SuccessClaimAchievement;
			break;

			case NotificationType.AchievementAlreadyClaim:
			result = AlreadyClaimAchievement;
			break;

			case NotificationType.AchievementClaimFailed:
			result = FailedClaimAchievement;
			break;

            // The transaction and restore texts share this mapping, so the same view also reports
            // purchase and restore results.
            case NotificationType.IapSuccess:
                result = IapSuccess;
                break;
            case NotificationType.IapFailed:
                result = IapFailed;
                break;
            case NotificationType.IapCancelled:
                result = IapCancelled;
                break;

			case NotificationType.RestoreSuccess:
			result = RestoreSuccess;
			break;

			case NotificationType.RestoreFailed:
			result = RestoreFailed;
			break;

			default:
			break;
		}

		return result;
	}


}
