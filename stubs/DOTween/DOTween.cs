// Stand-in for DOTween (DG.Tweening): the DOTween entry point, enums, delegates and tween settings.
using System;
using UnityEngine;
using DG.Tweening.Core;

namespace DG.Tweening.Core
{
    public delegate T DOGetter<out T>();
    public delegate void DOSetter<in T>(T pNewValue);
}

namespace DG.Tweening
{
    public delegate void TweenCallback();

    /// <summary>
    /// DOTween's Ease has many more values than these eight, such as Unset, InSine and OutElastic,
    /// so the numeric values differ from DOTween's.
    /// </summary>
    public enum Ease { Linear, InQuad, OutQuad, InOutQuad, InOutSine, OutCirc, OutBack, OutBounce }

    /// <summary>
    /// DOTween's LoopType also has Incremental, which this stub lacks.
    /// </summary>
    public enum LoopType { Restart, Yoyo }

    public enum LogBehaviour { Default, Verbose, ErrorsOnly }

    public interface IDOTweenInit
    {
        IDOTweenInit SetCapacity(int tweenersCapacity, int sequencesCapacity);
    }

    public static class DOTween
    {
        public static LogBehaviour logBehaviour = LogBehaviour.Default;
        /// <summary>
        /// Stored only: nothing in this stub reads it.
        /// </summary>
        public static bool useSafeMode = true;

        sealed class Settings : IDOTweenInit
        {
            // Capacity is not kept: tweens are made as needed.
            public IDOTweenInit SetCapacity(int tweeners, int sequences)
            {
                return this;
            }
        }

        /// <summary>
        /// recycleAllByDefault is ignored here, so no tween is ever reused, whereas in DOTween it
        /// decides whether killed tweens go back to a pool.
        /// </summary>
        public static IDOTweenInit Init(bool? recycleAllByDefault = null, bool? useSafeMode = null, LogBehaviour? logBehaviour = null)
        {
            if (useSafeMode.HasValue) DOTween.useSafeMode = useSafeMode.Value;
            if (logBehaviour.HasValue) DOTween.logBehaviour = logBehaviour.Value;
            TweenManager.EnsureUpdater();
            return new Settings();
        }

        public static Sequence Sequence() { return new Sequence(); }

        // A virtual tween: no property, just setter called with values from startValue to endValue.
        public static Tweener To(DOSetter<float> setter, float startValue, float endValue, float duration)
        {
            return Tweener.Float(null, () => startValue, v => setter(v), endValue, duration);
        }

        public static Tweener To(DOGetter<int> getter, DOSetter<int> setter, int endValue, float duration)
        {
            return Tweener.Int(null, () => getter(), v => setter(v), endValue, duration);
        }

        public static Tweener To(DOGetter<Color> getter, DOSetter<Color> setter, Color endValue, float duration)
        {
            return Tweener.Col(null, () => getter(), v => setter(v), endValue, duration);
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween
        {
            if (t != null) t.ease = ease;
            return t;
        }

        public static T SetDelay<T>(this T t, float delay) where T : Tween
        {
            if (t != null && !t.started && t.parent == null) t.delay = t.delayLeft = Math.Max(0f, delay);
            return t;
        }

        // -1 loops forever; 0 counts as 1.
        public static T SetLoops<T>(this T t, int loops, LoopType loopType = LoopType.Restart) where T : Tween
        {
            if (t == null || t.started) return t;
            t.loops = loops == 0 ? 1 : loops < 0 ? -1 : loops;
            t.loopType = loopType;
            return t;
        }

        // The duration given to the shortcut becomes a speed (units per second), turned into a
        // duration when the tween starts.
        public static T SetSpeedBased<T>(this T t, bool isSpeedBased = true) where T : Tween
        {
            if (t != null && !t.started && t is Tweener) t.speedBased = isSpeedBased;
            return t;
        }

        public static T SetRelative<T>(this T t, bool isRelative = true) where T : Tween
        {
            if (t != null && !t.started && t is Tweener) t.relative = isRelative;
            return t;
        }

        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            if (t != null) t.onComplete = action;
            return t;
        }

        public static T OnUpdate<T>(this T t, TweenCallback action) where T : Tween
        {
            if (t != null) t.onUpdate = action;
            return t;
        }

        public static T OnPlay<T>(this T t, TweenCallback action) where T : Tween
        {
            if (t != null) t.onPlay = action;
            return t;
        }

        public static Sequence Append(this Sequence s, Tween t)
        {
            if (s != null) s.Add(t);
            return s;
        }
    }

    public static class TweenExtensions
    {
        public static void Kill(this Tween t, bool complete = false)
        {
            if (t != null) t.DoKill(complete);
        }

        public static bool IsPlaying(this Tween t)
        {
            return t != null && t.active && t.playing;
        }

        public static CustomYieldInstruction WaitForCompletion(this Tween t)
        {
            return t == null ? null : new TweenCompletionWait(t);
        }
    }
}
