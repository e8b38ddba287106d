// Stand-in for DOTween (DG.Tweening): tweens, sequences and the per-frame updater on the engine's clock.
using System;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening.Core;

namespace DG.Tweening
{
    public abstract class Tween
    {
        /// <summary>
        /// DOTween's Tween has public members such as target, timeScale and onComplete. Here all
        /// state is internal, and there is no per-tween timeScale or id.
        /// </summary>
        internal float duration, delay, delayLeft, time;
        internal int loops = 1;
        internal LoopType loopType = LoopType.Restart;
        internal Ease ease = Ease.OutQuad;
        internal bool speedBased, relative, isBackwards, autoKill = true;
        internal bool active = true, playing = true, started, isComplete, playPending = true;
        internal UnityEngine.Object target;
        internal Sequence parent;
        internal TweenCallback onComplete, onUpdate, onPlay, onRewind;

        internal float FullDuration { get { return loops < 0 ? float.PositiveInfinity : duration * loops; } }

        internal abstract void Startup();
        internal abstract void Apply(float eased);
        internal virtual bool TargetLost() { return !ReferenceEquals(target, null) && target == null; }

        internal static void Fire(TweenCallback c) { if (c != null) c(); }

        internal void StartupOnce()
        {
            if (started) return;
            started = true;
            Startup();
        }

        // Puts the tween at time t (0..FullDuration), working out the loop and the eased fraction.
        internal void ApplyTime(float t)
        {
            int loop = 0;
            float p = 1f;
            if (duration > 0f)
            {
                loop = (int)Math.Floor(t / duration);
                p = (t - loop * duration) / duration;
                if (loops >= 0 && loop >= loops) { loop = loops - 1; p = 1f; }
            }
            bool back = loopType == LoopType.Yoyo && loop % 2 == 1;
            Apply(DOTweenEase.Evaluate(ease, back ? 1f - p : p));
        }

        internal void Advance(float dt)
        {
            if (!playing) return;
            if (!isBackwards && delayLeft > 0f)
            {
                delayLeft -= dt;
                if (delayLeft > 0f) return;
                dt = -delayLeft;
                delayLeft = 0f;
            }
            StartupOnce();
            if (playPending) { playPending = false; Fire(onPlay); }
            if (!active || !playing) return;
            Goto(time + (isBackwards ? -dt : dt), true);
        }

        internal void Goto(float t, bool fireUpdate)
        {
            float full = FullDuration;
            time = t < 0f ? 0f : t > full ? full : t;
            ApplyTime(time);
            if (fireUpdate) Fire(onUpdate);
            if (!active) return;
            if (!isBackwards && time >= full)
            {
                playing = false;
                isComplete = true;
                Fire(onComplete);
                if (autoKill && active) DoKill(false);
            }
            else if (isBackwards && time <= 0f)
            {
                playing = false;
                Fire(onRewind);
            }
        }

        internal virtual void DoKill(bool complete)
        {
            if (!active || parent != null) return;
            if (complete && !isComplete && loops >= 0)
            {
                StartupOnce();
                delayLeft = 0f;
                isBackwards = false;
                Goto(FullDuration, false);
                if (!active) return;
            }
            active = false;
            playing = false;
        }

        /// <summary>
        /// DOTween's Rewind calls onRewind, but this one only resets time, delay and flags. Here
        /// onRewind fires only from Goto, when playing backwards reaches the start.
        /// </summary>
        internal void DoRewind()
        {
            if (!active) return;
            playing = false;
            isComplete = false;
            isBackwards = false;
            playPending = true;
            delayLeft = delay;
            time = 0f;
            if (started) ApplyTime(0f);
        }

        internal void DoRestart()
        {
            if (!active) return;
            DoRewind();
            playing = true;
        }

        internal void DoPlay(bool backwards)
        {
            if (!active) return;
            isBackwards = backwards;
            if (backwards ? time <= 0f : time >= FullDuration) return;
            isComplete = false;
            if (!playing) playPending = true;
            playing = true;
        }
    }

    public class Tweener : Tween
    {
        internal Action startup;
        internal Action<float> apply;

        internal override void Startup() { startup(); }
        internal override void Apply(float eased) { apply(eased); }

        // A tween from the getter's value (read when the tween starts, after its delay) to end.
        // resolveEnd turns (start, end, relative) into the value reached; dist serves speed-based tweens.
        internal static Tweener Make<T>(UnityEngine.Object target, Func<T> get, Action<T> set, T end, float duration,
            Func<T, T, float, T> lerp, Func<T, T, float> dist, Func<T, T, bool, T> resolveEnd)
        {
            Tweener tw = new Tweener();
            T from = default(T), to = end;
            tw.startup = () =>
            {
                from = get();
                to = resolveEnd(from, end, tw.relative);
                if (tw.speedBased) tw.duration = duration > 0f ? dist(from, to) / duration : 0f;
            };
            tw.apply = e => set(lerp(from, to, e));
            return tw.Register(target, duration);
        }

        internal Tweener Register(UnityEngine.Object target, float duration)
        {
            this.target = target;
            this.duration = duration;
            TweenManager.Add(this);
            return this;
        }

        static float L(float a, float b, float f) { return a + (b - a) * f; }
        static float Len(float x, float y, float z, float w) { return (float)Math.Sqrt(x * x + y * y + z * z + w * w); }
        static float Wrap(float d)
        {
            d %= 360f;
            if (d > 180f) d -= 360f;
            if (d < -180f) d += 360f;
            return d;
        }

        internal static Tweener Float(UnityEngine.Object tg, Func<float> g, Action<float> s, float end, float d)
        {
            return Make<float>(tg, g, s, end, d, L, (a, b) => Math.Abs(b - a), (a, e, r) => r ? a + e : e);
        }

        internal static Tweener Int(UnityEngine.Object tg, Func<int> g, Action<int> s, int end, float d)
        {
            return Make<int>(tg, g, s, end, d, (a, b, f) => (int)Math.Round(L(a, b, f)),
                (a, b) => Math.Abs(b - a), (a, e, r) => r ? a + e : e);
        }

        internal static Tweener Vec2(UnityEngine.Object tg, Func<Vector2> g, Action<Vector2> s, Vector2 end, float d)
        {
            return Make<Vector2>(tg, g, s, end, d, (a, b, f) => new Vector2(L(a.x, b.x, f), L(a.y, b.y, f)),
                (a, b) => Len(b.x - a.x, b.y - a.y, 0f, 0f),
                (a, e, r) => r ? new Vector2(a.x + e.x, a.y + e.y) : e);
        }

        internal static Tweener Vec3(UnityEngine.Object tg, Func<Vector3> g, Action<Vector3> s, Vector3 end, float d)
        {
            return Make<Vector3>(tg, g, s, end, d, LerpV3, (a, b) => Len(b.x - a.x, b.y - a.y, b.z - a.z, 0f),
                (a, e, r) => r ? new Vector3(a.x + e.x, a.y + e.y, a.z + e.z) : e);
        }

        // Euler angles taking the shortest way round on each axis.
        internal static Tweener Euler(UnityEngine.Object tg, Func<Vector3> g, Action<Vector3> s, Vector3 end, float d)
        {
            return Make<Vector3>(tg, g, s, end, d, LerpV3, (a, b) => Len(b.x - a.x, b.y - a.y, b.z - a.z, 0f),
                (a, e, r) => r ? new Vector3(a.x + e.x, a.y + e.y, a.z + e.z)
                               : new Vector3(a.x + Wrap(e.x - a.x), a.y + Wrap(e.y - a.y), a.z + Wrap(e.z - a.z)));
        }

        internal static Tweener Col(UnityEngine.Object tg, Func<Color> g, Action<Color> s, Color end, float d)
        {
            return Make<Color>(tg, g, s, end, d,
                (a, b, f) => new Color(L(a.r, b.r, f), L(a.g, b.g, f), L(a.b, b.b, f), L(a.a, b.a, f)),
                (a, b) => Len(b.r - a.r, b.g - a.g, b.b - a.b, b.a - a.a),
                (a, e, r) => r ? new Color(a.r + e.r, a.g + e.g, a.b + e.b, a.a + e.a) : e);
        }

        internal static Vector3 LerpV3(Vector3 a, Vector3 b, float f)
        {
            return new Vector3(L(a.x, b.x, f), L(a.y, b.y, f), L(a.z, b.z, f));
        }
    }

    public sealed class Sequence : Tween
    {
        readonly List<Tween> children = new List<Tween>();
        readonly List<float> starts = new List<float>();
        float lastPos;

        internal Sequence()
        {
            ease = Ease.Linear;
            TweenManager.Add(this);
        }

        // Children are only taken before the sequence starts; a child's delay becomes a gap before it.
        internal void Add(Tween t)
        {
            // Append is the only way in here. DOTween's Sequence also has Join, Insert, Prepend
            // and AppendInterval.
            if (t == null || !active || started || !t.active || t.parent != null || t == this) return;
            t.parent = this;
            if (t.loops < 0) t.loops = 1;
            float at = duration + t.delay;
            t.delay = t.delayLeft = 0f;
            children.Add(t);
            starts.Add(at);
            duration = Math.Max(duration, at + t.FullDuration);
        }

        internal override void Startup() { }

        internal override bool TargetLost()
        {
            foreach (Tween c in children) if (c.TargetLost()) return true;
            return false;
        }

        internal override void Apply(float eased)
        {
            float pos = eased * duration;
            bool back = pos < lastPos;
            lastPos = pos;
            for (int k = 0; k < children.Count; k++)
            {
                int i = back ? children.Count - 1 - k : k;
                Tween c = children[i];
                float local = pos - starts[i];
                if (local < 0f && !c.started) continue;
                bool first = !c.started;
                if (first)
                {
                    c.StartupOnce();
                    Fire(c.onPlay);
                }
                float full = c.FullDuration;
                float lt = local < 0f ? 0f : local > full ? full : local;
                if (!first && lt == c.time) continue;
                c.time = lt;
                c.ApplyTime(lt);
                Fire(c.onUpdate);
                if (lt >= full && !c.isComplete) { c.isComplete = true; Fire(c.onComplete); }
                else if (lt < full) c.isComplete = false;
            }
        }

        internal override void DoKill(bool complete)
        {
            base.DoKill(complete);
            if (active) return;
            foreach (Tween c in children) { c.active = false; c.playing = false; }
        }
    }

    // What WaitForCompletion hands a coroutine: it waits until the tween completes or is killed.
    public sealed class TweenCompletionWait : CustomYieldInstruction
    {
        readonly Tween tween;
        internal TweenCompletionWait(Tween t) { tween = t; }
        public override bool keepWaiting { get { return tween.active && !tween.isComplete; } }
    }

    internal static class DOTweenEase
    {
        internal static float Evaluate(Ease e, float t)
        {
            switch (e)
            {
                case Ease.Linear: return t;
                case Ease.InQuad: return t * t;
                case Ease.OutQuad: return t * (2f - t);
                case Ease.InOutQuad: return t < 0.5f ? 2f * t * t : -1f + (4f - 2f * t) * t;
                case Ease.InOutSine: return -0.5f * ((float)Math.Cos(Math.PI * t) - 1f);
                case Ease.OutCirc: t -= 1f; return (float)Math.Sqrt(Math.Max(0f, 1f - t * t));
                case Ease.OutBack:
                    const float s = 1.70158f;
                    t -= 1f;
                    return t * t * ((s + 1f) * t + s) + 1f;
                case Ease.OutBounce:
                    if (t < 1f / 2.75f) return 7.5625f * t * t;
                    if (t < 2f / 2.75f) { t -= 1.5f / 2.75f; return 7.5625f * t * t + 0.75f; }
                    if (t < 2.5f / 2.75f) { t -= 2.25f / 2.75f; return 7.5625f * t * t + 0.9375f; }
                    t -= 2.625f / 2.75f;
                    return 7.5625f * t * t + 0.984375f;
            }
            return t;
        }
    }

    internal static class TweenManager
    {
        static readonly List<Tween> tweens = new List<Tween>();
        static DOTweenUpdater updater;

        internal static void EnsureUpdater()
        {
            if (updater != null) return;
            GameObject go = new GameObject("[DOTween]");
            UnityEngine.Object.DontDestroyOnLoad(go);
            updater = go.AddComponent<DOTweenUpdater>();
        }

        internal static void Add(Tween t)
        {
            EnsureUpdater();
            tweens.Add(t);
        }

        // Runs action on each running top-level tween whose target is this object; returns how many.
        internal static int ForTarget(object target, Action<Tween> action)
        {
            int n = 0;
            foreach (Tween t in tweens.ToArray())
            {
                if (!t.active || t.parent != null || !ReferenceEquals(t.target, target)) continue;
                action(t);
                n++;
            }
            return n;
        }

        internal static void Update()
        {
            foreach (Tween t in tweens.ToArray())
            {
                if (!t.active || t.parent != null) continue;
                if (t.TargetLost()) { t.DoKill(false); continue; }
                // A destroyed target (checked above) and a throwing tween are both killed here,
                // whatever DOTween.useSafeMode holds. In DOTween, errors are caught like this only
                // in safe mode.
                try
                {
                    // Always uses scaled engine time. Unlike DOTween, there is no SetUpdate,
                    // independent update or global DOTween.timeScale here.
                    t.Advance(Time.deltaTime);
                }
                catch (Exception e)
                {
                    Debug.LogWarning("DOTween: a tween was killed after an error: " + e);
                    t.DoKill(false);
                }
            }
            tweens.RemoveAll(t => !t.active || t.parent != null);
        }
    }
}

namespace DG.Tweening.Core
{
    // Lives on the hidden "[DOTween]" object and advances every tween once a frame.
    public class DOTweenUpdater : MonoBehaviour
    {
        void Update() { TweenManager.Update(); }
    }
}
