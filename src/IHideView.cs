/// <summary>
/// A view that can be hidden through one parameterless call, HideView.
/// </summary>
public interface IHideView
{
    void HideView();
}
