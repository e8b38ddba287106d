/*
 * Pairs a show and a hide strategy with a UI state and records whether the view is shown. The
 * static ON_ANIMATION flag is shared by every ViewUI and blocks all other shows and hides while a
 * show runs; the show's completion callback clears it and reports the state to UIEventManager.
 */
using System;
using UnityEngine;

[Serializable]
public class ViewUI
{
    public static bool ON_ANIMATION = false;
    private IShowView showUI;
    private IHideView hideUI;
    private bool isBackButtonActive;
    private bool isShown;
    private UIState uiState;
    /// <summary>
    /// A state for UI
    /// </summary>
    public UIState getUiState { get { return uiState; } }

    public bool getIsBackButtonActive { get { return isBackButtonActive; } }

    public bool getIsShown { get { return isShown; } }
    /// <summary>
    /// Create a new ViewUI, default IsBackButtonActive = true.
    /// </summary>
    public ViewUI(IShowView showUI, IHideView hideUI, UIState uiState)
    {
        initView(showUI, hideUI, uiState, true);
    }

    public ViewUI(IShowView showUI, IHideView hideUI, UIState uiState, bool isBackButtonActive)
    {
        initView(showUI, hideUI, uiState, isBackButtonActive);
    }

    private void initView(IShowView showUI, IHideView hideUI, UIState uiState, bool isBackButtonActive)
    {
        this.showUI = showUI;
        this.hideUI = hideUI;
        this.uiState = uiState;
        this.isBackButtonActive = isBackButtonActive;
    }

    public void ShowView(Action onComplete = null)
    {
        // A call made while any view is animating is dropped, not queued, so onComplete never runs
        // for it.
        if (!ON_ANIMATION)
        {
            ON_ANIMATION = true;
            // isShown turns true as soon as the show starts, before its animation completes.
            this.isShown = true;
            this.showUI.ShowView(() =>
            {
                ON_ANIMATION = false;
                UIEventManager.ViewState(this.uiState);
                if (onComplete != null)
                {
                    onComplete.Invoke();
                }
            });
        }
    }

    public void HideView()
    {
        // Hiding never sets ON_ANIMATION, so a hide animation does not block a show that follows
        // it.
        if (!ON_ANIMATION)
        {
            this.isShown = false;
            hideUI.HideView();
        }

    }
}
