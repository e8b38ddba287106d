/*
 * Shows a sign-in button only while the local user is not authenticated. On press, it activates
 * the Google Play Games platform and authenticates, reporting the result through the notification
 * view.
 */
using UnityEngine;
using System.Collections;
using GooglePlayGames;
using System.Collections.Generic;

public class GameServiceComponent : MonoBehaviour
{
    // Use this for initialization
    IEnumerator Start()
    {
        // Waits one frame, then hides the button if the user is already signed in.
        yield return null;
        this.gameObject.SetActive(!IsAuthenticated());
    }

    public void ButtonPressed()
    {
        LoginGameServices();
    }

    public static bool IsAuthenticated()
    {
        return Social.localUser.authenticated;
    }

    public void LoginGameServices()
    {
        AchievementManager.NotificationView.ShowView(NotificationType.Process, true);

        PlayGamesPlatform.Activate();

        Social.localUser.Authenticate((bool isSuccess) =>
       {
           // A successful sign-in hides the button; a failure keeps it visible for another try.
           this.gameObject.SetActive(!isSuccess);

           if (isSuccess)
           {
               AchievementManager.NotificationView.ShowView("Success Login Goggle Play Service", true);
           }
           else
           {
               AchievementManager.NotificationView.ShowView("Failed Login Goggle Play Service", true);
           }
       });
    }
}
