using System;

/// <summary>
/// One news entry of the news popup.
/// </summary>
[Serializable]
public class News
{
    public string title;
    public string description;
}
