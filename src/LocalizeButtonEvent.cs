/*
 * Labels a button with I2's CurrentLanguage at Start; on press it toggles the language through
 * LocalizeManager and relabels. Awake takes the first Text found in the children.
 */
using UnityEngine;
using UnityEngine.UI;

public class LocalizeButtonEvent : MonoBehaviour
{
	private Text localizeButtonText;

	void Awake ()
	{
		localizeButtonText = GetComponentInChildren<Text>();
	}

	void Start ()
	{
		changeButtonText();
	}

	public void OnLocalizeToggleButtonPressed()
	{
		LocalizeManager.ToggleLanguage();
		changeButtonText();
	}

	private void changeButtonText()
	{
        localizeButtonText.text = I2.Loc.LocalizationManager.CurrentLanguage;
	}
}
