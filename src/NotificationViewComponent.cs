/*
 * A popup that shows a message and registers it with StateManager as a Notification entry. The
 * NotificationType overloads resolve text through NotificationHelper, and those without a flag
 * make the back button active. Showing while a notice is already up first pops the previous entry
 * from StateManager. HideView hides the popup after a frame wait and pops its entry.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class NotificationViewComponent : MonoBehaviour {
	public Text notificationText;
	public GameObject viewObj;
	public Button buttonBack;
	public Text textTapToContinue;

	ViewUI viewUi;

	void Start () {
		
	}

	public void ShowView (NotificationType notificationType) {
		ShowView(NotificationHelper.GetNotification(notificationType), true);
	}
	
	public void ShowView (NotificationType notificationType, bool isBackButtonActive) {
		ShowView(NotificationHelper.GetNotification(notificationType), isBackButtonActive);
	}

	public void ShowView (string text) {
		ShowView(text, true);
	}

	/// <summary>
	/// viewUi is non-null only while a notice is shown, so it tells whether the previous entry must
	/// be popped before the new one is added.
	/// </summary>
	public void ShowView (string text, bool isBackButtonActive) {
		if (viewUi != null) {
			StateManager.ForcePopActiveUI();
		}

		notificationText.text = text;

		viewUi = new ViewUI(
			new ShowUI(viewObj),
			new HideUI(hideView),
			UIState.Notification,
			isBackButtonActive
			);

		StateManager.AddActiveUI(viewUi);

		viewObj.SetActive(true);
		
		setActiveBackButton(isBackButtonActive);
	}

	public void HideView () {
		StartCoroutine(setActiveHideView());
	}

	/// <summary>
	/// The popup is hidden and viewUi cleared before the entry is popped.
	/// </summary>
	IEnumerator setActiveHideView () {
		yield return new WaitForEndOfFrame();

		hideView();

        StateManager.ForcePopActiveUI();
	}

	/// <summary>
	/// Also handed to HideUI, so StateManager can close the popup. Clearing viewUi keeps the next
	/// ShowView from popping again.
	/// </summary>
	void hideView () {
		viewObj.SetActive(false);

		viewUi = null;
	}

	void setActiveBackButton (bool isActive) {
		try {
			buttonBack.enabled = isActive;
			textTapToContinue.gameObject.SetActive(isActive);
		}
		catch (System.Exception) {
			
		}
	}
}
