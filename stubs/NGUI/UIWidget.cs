// Stand-in for NGUI's widgets (UIWidget, UILabel, UI2DSprite): they hold what they show; nothing is drawn.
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
