/*
 * A yes/no dialog. ShowView stores the two callbacks, optionally sets the prompt text, registers
 * the view with StateManager and activates it. Either button hides the view and then runs its own
 * callback if one was given.
 */
using UnityEngine;
using UnityEngine.UI;

public class SelectionView : MonoBehaviour
{
    #region Private field declaration

    private System.Action onButtonYesEvent;
    private System.Action onButtonNoEvent;

    [SerializeField]
    private Text textSelection;

    private ViewUI viewUi;

    [SerializeField]
    private GameObject viewObj;
    #endregion

    public void ShowView(string textSelection, System.Action onButtonYesClicked, System.Action onButtonNoClicked)
    {
        this.onButtonYesEvent = onButtonYesClicked;
        this.onButtonNoEvent = onButtonNoClicked;
        this.textSelection.text = textSelection;

        StateManager.RemoveActiveUI(viewUi);

        viewUi = new ViewUI(new ShowUI(viewObj), new HideUI(viewObj), UIState.SelectionView, true);
        StateManager.AddActiveUI(viewUi);

        viewObj.SetActive(true);
    }

    /// <summary>
    /// Leaves the prompt text from the previous show unchanged.
    /// </summary>
    public void ShowView(System.Action onButtonYesClicked, System.Action onButtonNoClicked)
    {
        this.onButtonYesEvent = onButtonYesClicked;
        this.onButtonNoEvent = onButtonNoClicked;

        // Drops the entry from an earlier show so that only one entry for this dialog stays
        // registered.
        StateManager.RemoveActiveUI(viewUi);

        viewUi = new ViewUI(new ShowUI(viewObj), new HideUI(viewObj), UIState.SelectionView, true);
        StateManager.AddActiveUI(viewUi);

        viewObj.SetActive(true);
    }

    private void hideView()
    {
        viewObj.SetActive(false);
        StateManager.RemoveActiveUI(viewUi);
    }

    public void ButtonYes()
    {
        // Hiding first lets the callback show this dialog again with new text and callbacks,
        // without the dialog being hidden afterwards.
        hideView();

        if (onButtonYesEvent != null)
        {
            onButtonYesEvent();
        }
    }

    public void ButtonNo()
    {
        hideView();

        if (onButtonNoEvent != null)
        {
            onButtonNoEvent();
        }
    }
}
