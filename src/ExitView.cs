using UnityEngine;

/// <summary>
/// Exit dialog opened by the back key on the main menu: yes quits the game, no closes it.
/// </summary>
public class ExitView : MonoBehaviour
{
    [SerializeField]
    private GameObject viewObj;

    private ViewUI viewUi;

    public void ShowView()
    {
        StateManager.RemoveActiveUI(viewUi);
        viewUi = new ViewUI(new ShowUI(viewObj), new HideUI(viewObj), UIState.Exit);
        StateManager.AddActiveUI(viewUi);
        viewObj.SetActive(true);
    }

    public void ButtonYes()
    {
        Application.Quit();
    }

    public void ButtonNo()
    {
        viewObj.SetActive(false);
        StateManager.RemoveActiveUI(viewUi);
    }
}
