/*
 * Holds localized share messages and static share handlers for Facebook, Twitter and Instagram.
 * Each handler returns at once while a UI is active. Otherwise it shows a processing notification,
 * posts the texture with an empty message, and shows a success or failure message from the
 * callback.
 */
using DarkTonic.MasterAudio;
using UnityEngine;
using DG.Tweening;

public class SocialManager
{
	#region Message
	/// <summary>
	/// Each property reads the localized text fresh on every access, so it follows the current
	/// language.
	/// </summary>
	public static string facebookSuccess
	{
		get
		{
			return LocalizeFactory.GetText("FACEBOOK SUCCESS");
		}
	}

	public static string facebookFailed
	{
		get
		{
			return LocalizeFactory.GetText("FACEBOOK FAILED");
		}
	}

	public static string instagramNotFound
	{
		get
		{
			return LocalizeFactory.GetText("INSTAGRAM NOT FOUND");
		}
	}

	public static string instagramSuccess
	{
		get
		{
			return LocalizeFactory.GetText("INSTAGRAM SUCCESS");
		}
	}

	public static string instagramFailed
	{
		get
		{
			return LocalizeFactory.GetText("INSTAGRAM FAILED");
		}
	}

	#region Twitter
	

	public static string twitterSuccess
	{
		get
		{
			return LocalizeFactory.GetText("TWITTER SUCCESS");
		}
	}

	public static string twitterFailed
	{
		get
		{
			return LocalizeFactory.GetText("TWITTER FAILED");
		}
	}
	
	#endregion
	#endregion

	#region Instagram Package Name
	private const string instagramPackage = "com.instagram.android";

	#endregion

	#region Button OnClick
	public static void OnFacebookSharePressed(Texture2D texture)
	{	
		if(StateManager.IsActiveUI){
			return;
		}

		AchievementManager.NotificationView.ShowView(NotificationType.Process, false);

		// The callback's flag chooses between the success message and the failure message.
		SharingAdapter.Facebook.PostImage(string.Empty, texture, delegate(bool isSuccess) {
			if(isSuccess)
				AchievementManager.NotificationView.ShowView(facebookSuccess);
			else
				AchievementManager.NotificationView.ShowView(facebookFailed);
		});
	}

	public static void OnTwitterSharePressed(Texture2D texture)
	{	
		if(StateManager.IsActiveUI){
			return;
		}

		AchievementManager.NotificationView.ShowView(NotificationType.Process, false);

		SharingAdapter.Twitter.PostImage(string.Empty, texture, delegate(bool isSuccess) {
			
			if(isSuccess)
				AchievementManager.NotificationView.ShowView(twitterSuccess);
			else
				AchievementManager.NotificationView.ShowView(twitterFailed);
		});
	}

	public static void OnInstagramSharePressed(Texture2D texture)
	{
		if(StateManager.IsActiveUI){
			return;
		}

		// Instagram is checked for installation first. If it is missing, only a not-found message
		// is shown and nothing is posted.
		if(!PackageChecker.isPackageInstalled(instagramPackage, "instagram"))
		{
			AchievementManager.NotificationView.ShowView(instagramNotFound);
			return;
		}

		AchievementManager.NotificationView.ShowView(NotificationType.Process);

		SharingAdapter.Instagram.PostImage(string.Empty, texture, delegate(bool isSuccess) {

			if(isSuccess)
				AchievementManager.NotificationView.ShowView(instagramSuccess);
			else
				AchievementManager.NotificationView.ShowView(instagramFailed);
		});
	}
	#endregion
}
