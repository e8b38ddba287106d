// Stand-in for DOTween Pro's DOTweenAnimation (DG.Tweening): a component that tweens its own transform or graphic.
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace DG.Tweening
{
    public class DOTweenAnimation : MonoBehaviour
    {
        public enum AnimationType { Move, LocalMove, Rotate, LocalRotate, Scale, Fade, Color }

        // What the scene sets. Move on a RectTransform moves its anchoredPosition (x, y of endValueV3).
        // Fade uses endValueFloat and Color endValueColor, on a Graphic or a SpriteRenderer here.
        public AnimationType animationType = AnimationType.Move;
        public Vector3 endValueV3;
        public float endValueFloat;
        public Color endValueColor = Color.white;
        public float duration = 1f;
        public float delay;
        public Ease easeType = Ease.OutQuad;
        public int loops = 1;
        public LoopType loopType = LoopType.Restart;
        public bool isRelative;
        public bool autoPlay = true;
        public bool autoKill = true;
        // The scene's events: onComplete when the tween reaches its end, onRewind when playing
        // backwards brings it back to its start.
        public UnityEvent onComplete = new UnityEvent();
        public UnityEvent onRewind = new UnityEvent();

        [NonSerialized] Tween tween;
        [NonSerialized] bool created;

        // The tween is made once, on Start or on the first DO call; without autoPlay it waits paused.
        void Start()
        {
            if (!created) CreateTween();
        }

        void CreateTween()
        {
            created = true;
            Tweener t = null;
            RectTransform rt = transform as RectTransform;
            Graphic graphic = GetComponent<Graphic>();
            SpriteRenderer sprite = graphic == null ? GetComponent<SpriteRenderer>() : null;
            switch (animationType)
            {
                case AnimationType.Move:
                    t = rt != null ? rt.DOAnchorPos(new Vector2(endValueV3.x, endValueV3.y), duration)
                                   : transform.DOMove(endValueV3, duration);
                    break;
                case AnimationType.LocalMove: t = ShortcutExtensions.DOLocalMove(transform, endValueV3, duration); break;
                case AnimationType.Rotate: t = transform.DORotate(endValueV3, duration); break;
                case AnimationType.LocalRotate: t = transform.DOLocalRotate(endValueV3, duration); break;
                case AnimationType.Scale: t = transform.DOScale(endValueV3, duration); break;
                case AnimationType.Fade:
                    if (graphic != null) t = graphic.DOFade(endValueFloat, duration);
                    else if (sprite != null) t = ShortcutExtensions.DOFade(sprite, endValueFloat, duration);
                    break;
                case AnimationType.Color:
                    if (graphic != null) t = ShortcutExtensions46.DOColor(graphic, endValueColor, duration);
                    else if (sprite != null) t = ShortcutExtensions.DOColor(sprite, endValueColor, duration);
                    break;
            }
            if (t == null)
            {
                Debug.LogWarning("DOTweenAnimation on " + name + ": nothing to tween for " + animationType);
                return;
            }
            t.SetDelay(delay).SetEase(easeType).SetLoops(loops, loopType).SetRelative(isRelative);
            t.autoKill = autoKill;
            t.playing = autoPlay;
            t.onComplete = onComplete.Invoke;
            t.onRewind = onRewind.Invoke;
            tween = t;
        }

        Tween Live()
        {
            if (!created) CreateTween();
            return tween != null && tween.active ? tween : null;
        }

        public void DOPlay()
        {
            Tween t = Live();
            if (t != null) t.DoPlay(t.isBackwards);
        }

        public void DOPlayForward()
        {
            Tween t = Live();
            if (t != null) t.DoPlay(false);
        }

        public void DOPlayBackwards()
        {
            Tween t = Live();
            if (t != null) t.DoPlay(true);
        }

        // fromHere: makes the tween again, starting from the current values.
        public void DORestart(bool fromHere = false)
        {
            if (fromHere && created)
            {
                if (tween != null) tween.DoKill(false);
                CreateTween();
            }
            Tween t = Live();
            if (t != null) t.DoRestart();
        }

        public void DORewind()
        {
            Tween t = Live();
            if (t != null) t.DoRewind();
        }

        public void DOKill()
        {
            if (tween != null) tween.DoKill(false);
            tween = null;
        }
    }
}
