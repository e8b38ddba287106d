// Stand-in for NGUI's UIEventListener: delegates that a GameObject's press and click events call.
using UnityEngine;

/// <summary>
/// NGUI's UICamera sends OnPress(bool) and OnClick() to the object under the touch; here those two
/// are public, so a press of the button can be made by calling them.
/// </summary>
public class UIEventListener : MonoBehaviour
{
    public delegate void VoidDelegate(GameObject go);
    public delegate void BoolDelegate(GameObject go, bool state);

    public VoidDelegate onClick;
    public BoolDelegate onPress;

    /// <summary>The listener on the object, added if it has none.</summary>
    public static UIEventListener Get(GameObject go)
    {
        UIEventListener listener = go.GetComponent<UIEventListener>();
        if (listener == null)
        {
            listener = go.AddComponent<UIEventListener>();
        }
        return listener;
    }

    public void OnPress(bool isPressed)
    {
        if (onPress != null)
        {
            onPress(gameObject, isPressed);
        }
    }

    public void OnClick()
    {
        if (onClick != null)
        {
            onClick(gameObject);
        }
    }
}
