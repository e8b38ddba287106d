// Stand-in for NGUI's tweeners (UITweener, TweenScale, TweenAlpha): they run over frames while enabled.
using UnityEngine;

/// <summary>
/// The tween factor runs from 0 to 1 (forward) or 1 to 0 (reverse) over duration seconds, one step
/// per Update; the component is enabled while it plays and disables itself at the end.
/// </summary>
public abstract class UITweener : MonoBehaviour
{
    public float duration = 1f;
    public bool ignoreTimeScale = true;

    private float factor;
    private int direction = 1;

    public float tweenFactor
    {
        get { return factor; }
        set
        {
            factor = Mathf.Clamp01(value);
            OnUpdate(factor);
        }
    }

    public void Play(bool forward = true)
    {
        direction = forward ? 1 : -1;
        enabled = true;
    }

    public void PlayForward()
    {
        Play(true);
    }

    public void PlayReverse()
    {
        Play(false);
    }

    /// <summary>Goes back to the start of the current direction.</summary>
    public void ResetToBeginning()
    {
        tweenFactor = direction > 0 ? 0f : 1f;
    }

    protected virtual void Update()
    {
        float delta = ignoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime;
        float next = duration > 0f ? factor + direction * delta / duration : (direction > 0 ? 1f : 0f);
        tweenFactor = next;

        if ((direction > 0 && factor >= 1f) || (direction < 0 && factor <= 0f))
        {
            enabled = false;
        }
    }

    /// <summary>Applies the value at the given factor.</summary>
    protected abstract void OnUpdate(float factor);
}

public class TweenScale : UITweener
{
    public Vector3 from = Vector3.one;
    public Vector3 to = Vector3.one;

    protected override void OnUpdate(float factor)
    {
        transform.localScale = Vector3.Lerp(from, to, factor);
    }
}

/// <summary>Sets the alpha of the UIWidget on the same object.</summary>
public class TweenAlpha : UITweener
{
    public float from = 1f;
    public float to = 1f;

    protected override void OnUpdate(float factor)
    {
        UIWidget widget = GetComponent<UIWidget>();
        if (widget != null)
        {
            widget.alpha = Mathf.Lerp(from, to, factor);
        }
    }
}
