// Stand-in for NGUI's UIButton: a button that can be turned off for input.
using UnityEngine;

public class UIButton : MonoBehaviour
{
    [SerializeField]
    private bool acceptsInput = true;

    /// <summary>True while the component is enabled and the button takes input.</summary>
    public bool isEnabled
    {
        get { return enabled && acceptsInput; }
        set { acceptsInput = value; }
    }
}
