// Stand-in for NGUI's widgets (UIWidget, UILabel, UISprite, UI2DSprite, UISlider): they hold what they show; nothing is drawn.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
    public float alpha = 1f;
}

public class UILabel : UIWidget
{
    public string text = "";
}

public class UI2DSprite : UIWidget
{
    public Sprite sprite2D;
}

/// <summary>Shows a sprite of an atlas, chosen by name.</summary>
public class UISprite : UIWidget
{
    public string spriteName = "";
}

/// <summary>A slider whose value runs from 0 to 1.</summary>
public class UISlider : UIWidget
{
    private float current;

    public float value
    {
        get { return current; }
        set { current = Mathf.Clamp01(value); }
    }
}
