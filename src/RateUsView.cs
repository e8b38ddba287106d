/*
 * Shows and hides the rating prompt as a UI entry registered with StateManager, replaying its
 * DOTween animation each time it is shown. Rating opens the store page, shows a thank-you notice,
 * hides the prompt and sets GameData.isPlayerRateUs, which RateUsController checks before offering
 * again.
 */
using DG.Tweening;
using UnityEngine;


public class RateUsView : MonoBehaviour
{
    public const string UrlAndroidStore =
            "https://go.onelink.me/YOUR_ONELINK_ID?pid=rateus_android";

    public const string UrlAppleStore =
                "https://go.onelink.me/YOUR_ONELINK_ID?pid=rateus_ios";

    #region Private Field Declaration

    private ViewUI viewUi;

    [SerializeField] private DOTweenAnimation doTweenAnimation;

    [SerializeField]
    private NotificationViewComponent notificationView;
    #endregion

    public void ShowView()
    {
        // Drops the entry from an earlier show before registering a new one, so repeated shows
        // leave a single registered entry.
        StateManager.RemoveActiveUI(viewUi);

        viewUi = new ViewUI(new ShowUI(this.gameObject), new HideUI(this.gameObject), UIState.RateUs, true);
        StateManager.AddActiveUI(viewUi);

        this.gameObject.SetActive(true);
        doTweenAnimation.DORestart();
    }

    public void HideView()
    {
        // Rewinding before deactivating leaves the tween at its start, so the next DORestart plays
        // it from the beginning.
        doTweenAnimation.DORewind();
        this.gameObject.SetActive(false);
        StateManager.RemoveActiveUI(viewUi);
    }

    public void ButtonRateUs()
    {
        openRatePage();

        notificationView.ShowView("Thank you for your rating.");

        HideView();
        // This flag is stored under the "playerRateUs" key on the next save.
        GameData.isPlayerRateUs = true;
    }

    public void RemindMeLater()
    {
        HideView();
    }

    private void openRatePage()
    {
        Application.OpenURL(UrlAndroidStore);
    }
}
