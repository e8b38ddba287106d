/*
 * Keeps a stack of open ViewUI views in a static list, and the top view decides the current
 * UIState. That state is broadcast through UIEventManager after every change. Views are pushed
 * with AddActiveUI and popped by the Escape key or back buttons; when nothing is open in the main
 * menu, back shows the exit view. The list is created in Awake, so an instance must have awoken
 * before any static method is called.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class StateManager : OverridableMonoBehaviour
{
    #region Properties
    private static List<ViewUI> viewUIList;
    private static UIState currentState;
    #endregion

    #region Getter
    public static UIState getCurrentState
    {
        get { return currentState; }
    }
    public static bool IsActiveUI
    {
        get { return viewUIList.Count > 0; }
    }
    #endregion

    #region Public Methods
    public static void AddActiveUI(ViewUI viewUi)
    {
        // A view already in the list is neither added again nor moved to the top.
        if (!viewUIList.Contains(viewUi))
        {
            viewUIList.Add(viewUi);
            setCurrentState(viewUIList);
        }
    }

    public static void PopActiveUI()
    {
        // While any view is animating, back presses are ignored.
        if(ViewUI.ON_ANIMATION)
        {
            return;
        }

        if (viewUIList.Count > 0)
        {
            // A top view with its back button disabled blocks popping entirely.
            if (!viewUIList[viewUIList.Count - 1].getIsBackButtonActive)
            {
                return;
            }
            //HIDE HERE
            viewUIList[viewUIList.Count - 1].HideView();

            viewUIList.RemoveAt(viewUIList.Count - 1);


            setCurrentState(viewUIList);
        }
        else if (GameController.currentGameState == GameplayState.MainMenu)
        {
            if (FindObjectOfType<ExitView>() != null)
            {
                FindObjectOfType<ExitView>().ShowView();
            }
        }
    }
    /// <summary>
    /// Same as PopActiveUI, but it ignores the top view's back-button flag.
    /// </summary>
    public static void ForcePopActiveUI()
    {
        if (ViewUI.ON_ANIMATION)
        {
            return;
        }

        if (viewUIList.Count > 0)
        {
            viewUIList[viewUIList.Count - 1].HideView();
            viewUIList.RemoveAt(viewUIList.Count - 1);


            setCurrentState(viewUIList);
        }
        else if (GameController.currentGameState == GameplayState.MainMenu)
        {
            if (FindObjectOfType<ExitView>() != null)
            {
                FindObjectOfType<ExitView>().ShowView();
            }
        }
    }

    /// <summary>
    /// Removes a view from any position, not only the top.
    /// </summary>
    public static void RemoveActiveUI(ViewUI viewUi)
    {
        if (viewUIList.Contains(viewUi))
        {
            viewUi.HideView();
            viewUIList.Remove(viewUi);
            setCurrentState(viewUIList);
        }

    }
    #endregion

    #region Private Methods
    private static void setCurrentState(List<ViewUI> uiStateList)
    {
        // All callers pass viewUIList itself, so the count checked here belongs to the list being
        // read.
        if (viewUIList.Count > 0)
        {
            UIEventManager.ViewState(uiStateList[uiStateList.Count - 1].getUiState);
            currentState = uiStateList[uiStateList.Count - 1].getUiState;
        }
        else
        {
            UIEventManager.ViewState(UIState.None);
            currentState = UIState.None;
        }
    }


    #endregion

    #region Override Methods
    void Awake()
    {
        viewUIList = new List<ViewUI>();
    }
    void OnLevelWasLoaded(int id)
    {
        if (id == (int)SceneId.GachaScene)
        {
            // Entering the gacha scene empties the stack without calling HideView on its views.
            viewUIList.Clear();
            setCurrentState(viewUIList);
        }
    }
    public override void UpdateMe()
    {
        if(ViewUI.ON_ANIMATION)
        {
            return;
        }

        if (Input.GetKeyDown(KeyCode.Escape)) // Back Button
        {
            // The starter pack screen closes through its own controller instead of through the
            // stack.
            if (getCurrentState == UIState.StarterPack)
            {
                FindObjectOfType<StarterPackController>().ButtonClose();
            }
            else
            {
                PopActiveUI();
            }
        }
    }
    #endregion
}
