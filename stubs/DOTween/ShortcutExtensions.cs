// Stand-in for DOTween's shortcut extensions (DG.Tweening): tweens on Transform, RectTransform, Graphic and Component.
using System;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        /// <summary>
        /// The fixed seed gives the same shake offsets on each run, while DOTween draws its shakes
        /// from Unity's random generator.
        /// </summary>
        static readonly System.Random shakeRandom = new System.Random(7);

        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration)
        {
            return Tweener.Vec3(target, () => target.position, v => target.position = v, endValue, duration);
        }

        public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration)
        {
            return Tweener.Float(target, () => target.localPosition.y,
                v => { Vector3 p = target.localPosition; p.y = v; target.localPosition = p; }, endValue, duration);
        }

        /// <summary>
        /// DOTween's DORotate also takes a RotateMode, but this one has none and turns each axis
        /// the shortest way round.
        /// </summary>
        public static Tweener DORotate(this Transform target, Vector3 endValue, float duration)
        {
            return Tweener.Euler(target, () => target.eulerAngles, v => target.eulerAngles = v, endValue, duration);
        }

        public static Tweener DOLocalRotate(this Transform target, Vector3 endValue, float duration)
        {
            return Tweener.Euler(target, () => target.localEulerAngles, v => target.localEulerAngles = v, endValue, duration);
        }

        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            return Tweener.Vec3(target, () => target.localScale, v => target.localScale = v, endValue, duration);
        }

        public static Tweener DOScaleX(this Transform target, float endValue, float duration)
        {
            return Tweener.Float(target, () => target.localScale.x,
                v => { Vector3 s = target.localScale; s.x = v; target.localScale = s; }, endValue, duration);
        }

        public static Tweener DOScaleY(this Transform target, float endValue, float duration)
        {
            return Tweener.Float(target, () => target.localScale.y,
                v => { Vector3 s = target.localScale; s.y = v; target.localScale = s; }, endValue, duration);
        }

        // Swings the scale by punch and back, vibrato half-swings that die away, ending where it began.
        // elasticity (0..1) scales the swings past the starting scale.
        public static Tweener DOPunchScale(this Transform target, Vector3 punch, float duration, int vibrato = 10, float elasticity = 1f)
        {
            Tweener tw = new Tweener();
            Vector3 from = Vector3.zero;
            float elastic = Math.Max(0f, Math.Min(1f, elasticity));
            tw.startup = () => from = target.localScale;
            tw.apply = f =>
            {
                float w = (float)Math.Sin(f * Math.Max(1, vibrato) * Math.PI) * (1f - f);
                if (w < 0f) w *= elastic;
                target.localScale = new Vector3(from.x + punch.x * w, from.y + punch.y * w, from.z + punch.z * w);
            };
            tw.ease = Ease.Linear;
            return tw.Register(target, duration);
        }

        // Shakes the scale by random offsets of up to strength, vibrato per second, fading out if
        // asked, ending where it began. (randomness is accepted; the directions are fully random.)
        public static Tweener DOShakeScale(this Transform target, float duration, float strength = 1f, int vibrato = 10, float randomness = 90f, bool fadeOut = true)
        {
            Tweener tw = new Tweener();
            Vector3 from = Vector3.zero;
            int steps = Math.Max(2, (int)(Math.Max(1, vibrato) * duration));
            Vector3[] points = new Vector3[steps + 1];
            tw.startup = () =>
            {
                from = target.localScale;
                for (int i = 1; i < steps; i++)
                {
                    float amp = strength * (fadeOut ? 1f - (float)i / steps : 1f);
                    Vector3 d = RandomDirection();
                    points[i] = new Vector3(d.x * amp, d.y * amp, d.z * amp);
                }
            };
            tw.apply = f =>
            {
                float x = Math.Max(0f, Math.Min(1f, f)) * steps;
                int i = Math.Min((int)x, steps - 1);
                Vector3 o = Tweener.LerpV3(points[i], points[i + 1], x - i);
                target.localScale = new Vector3(from.x + o.x, from.y + o.y, from.z + o.z);
            };
            tw.ease = Ease.Linear;
            return tw.Register(target, duration);
        }

        static Vector3 RandomDirection()
        {
            while (true)
            {
                float x = (float)(shakeRandom.NextDouble() * 2 - 1), y = (float)(shakeRandom.NextDouble() * 2 - 1),
                      z = (float)(shakeRandom.NextDouble() * 2 - 1);
                float len = (float)Math.Sqrt(x * x + y * y + z * z);
                if (len > 0.01f && len <= 1f) return new Vector3(x / len, y / len, z / len);
            }
        }

        // Used by DOTweenAnimation only.
        internal static Tweener DOLocalMove(Transform target, Vector3 endValue, float duration)
        {
            // DOTween offers DOLocalMove, and DOColor and DOFade for SpriteRenderer, as public
            // extension methods. Here they are internal and not extensions.
            return Tweener.Vec3(target, () => target.localPosition, v => target.localPosition = v, endValue, duration);
        }

        internal static Tweener DOColor(SpriteRenderer target, Color endValue, float duration)
        {
            return Tweener.Col(target, () => target.color, v => target.color = v, endValue, duration);
        }

        internal static Tweener DOFade(SpriteRenderer target, float endValue, float duration)
        {
            return Tweener.Float(target, () => target.color.a,
                v => { Color c = target.color; c.a = v; target.color = c; }, endValue, duration);
        }

        // Kills the running tweens whose target is this component (completing them first if asked).
        public static int DOKill(this Component target, bool complete = false)
        {
            return TweenManager.ForTarget(target, t => t.DoKill(complete));
        }

    }

    public static class ShortcutExtensions46
    {
        public static Tweener DOAnchorPos(this RectTransform target, Vector2 endValue, float duration, bool snapping = false)
        {
            return Tweener.Vec2(target, () => target.anchoredPosition,
                v => target.anchoredPosition = snapping ? new Vector2((float)Math.Round(v.x), (float)Math.Round(v.y)) : v,
                endValue, duration);
        }

        public static Tweener DOSizeDelta(this RectTransform target, Vector2 endValue, float duration, bool snapping = false)
        {
            return Tweener.Vec2(target, () => target.sizeDelta,
                v => target.sizeDelta = snapping ? new Vector2((float)Math.Round(v.x), (float)Math.Round(v.y)) : v,
                endValue, duration);
        }

        public static Tweener DOFade(this Graphic target, float endValue, float duration)
        {
            return Tweener.Float(target, () => target.color.a,
                v => { Color c = target.color; c.a = v; target.color = c; }, endValue, duration);
        }

        // Used by DOTweenAnimation only.
        internal static Tweener DOColor(Graphic target, Color endValue, float duration)
        {
            return Tweener.Col(target, () => target.color, v => target.color = v, endValue, duration);
        }
    }
}
