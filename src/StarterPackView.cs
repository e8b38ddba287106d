/*
 * Shows and hides the starter pack panel in the same way as the rating view. Each show replaces
 * its StateManager entry, activates viewObj and restarts the tween; hiding rewinds the tween,
 * deactivates the panel and removes its entry.
 */
using DG.Tweening;
using UnityEngine;


public class StarterPackView : MonoBehaviour
{
    #region Private Field Declaration

    [SerializeField] private ViewUI viewUi;

    [SerializeField] private GameObject viewObj;

    [SerializeField] private DOTweenAnimation doTweenAnimation;
    #endregion

    public void ShowView()
    {
        StateManager.RemoveActiveUI(viewUi);
        
        viewUi = new ViewUI(new ShowUI(viewObj), new HideUI(viewObj), UIState.StarterPack, false);
        StateManager.AddActiveUI(viewUi);

        viewObj.SetActive(true);
        doTweenAnimation.DORestart();
    }

    public void HideView()
    {
        doTweenAnimation.DORewind();
        viewObj.SetActive(false);
        StateManager.RemoveActiveUI(viewUi);
    }

}
