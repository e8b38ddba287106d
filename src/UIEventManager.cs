using System;

/// <summary>
/// Tells listeners which view is on top of the view stack.
/// </summary>
public static class UIEventManager
{
    public static event Action<UIState> onViewState;

    public static void ViewState(UIState uiState)
    {
        if (onViewState != null)
            onViewState(uiState);
    }
}
