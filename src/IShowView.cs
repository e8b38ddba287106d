using System;

/// <summary>
/// Shows a view; onComplete must run when the show has finished.
/// </summary>
public interface IShowView
{
    void ShowView(Action onComplete = null);
}
