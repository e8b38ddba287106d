// Stand-in for the Unity engine's MonoBehaviour, coroutines and yield instructions.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (!gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
                return null;
            }
            return Runtime.StartRoutine(this, routine);
        }
        public void StopCoroutine(IEnumerator routine) { Runtime.StopRoutines(this, c => c.root == routine); }
        public void StopAllCoroutines() { Runtime.StopRoutines(this, c => true); }


    }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }
    public sealed class WaitForFixedUpdate : YieldInstruction { }

    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current { get { return null; } }
        public bool MoveNext() { return keepWaiting; }
        public virtual void Reset() { }
    }

    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get; internal set; }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator root;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal object waitFor;
        internal float resumeAt;
        internal int yieldFrame;
        internal bool yieldedInEof;
        internal bool done;

        internal void Stop() { done = true; }

        // Runs the routine until it yields something to wait for.
        internal void Step(bool endOfFrame)
        {
            while (!done)
            {
                if (waitFor != null && !Ready(endOfFrame)) return;
                waitFor = null;
                if (stack.Count == 0) { done = true; break; }
                IEnumerator e = stack.Peek();
                bool more;
                try { more = e.MoveNext(); }
                catch (Exception ex) { Debug.LogException(ex); done = true; break; }
                if (!more) { stack.Pop(); continue; }
                object y = e.Current;
                if (y == null) { waitFor = Runtime.NextFrame; yieldFrame = Time.frameCount; return; }
                if (y is CustomYieldInstruction) { waitFor = y; continue; }
                if (y is IEnumerator) { stack.Push((IEnumerator)y); continue; }
                if (y is WaitForSeconds) { resumeAt = Time.time + ((WaitForSeconds)y).seconds; waitFor = y; return; }
                waitFor = y;
                yieldFrame = Time.frameCount;
                yieldedInEof = endOfFrame;
                if (y is WaitForEndOfFrame || y is WaitForFixedUpdate) return;
            }
        }

        bool Ready(bool endOfFrame)
        {
            if (waitFor == Runtime.NextFrame) return !endOfFrame && Time.frameCount > yieldFrame;
            if (waitFor is CustomYieldInstruction) return !((CustomYieldInstruction)waitFor).keepWaiting;
            if (waitFor is WaitForSeconds) return !endOfFrame && Time.time >= resumeAt;
            if (waitFor is WaitForEndOfFrame) return endOfFrame && (Time.frameCount > yieldFrame || !yieldedInEof);
            if (waitFor is Coroutine) return ((Coroutine)waitFor).done;
            if (waitFor is AsyncOperation) return ((AsyncOperation)waitFor).isDone;
            return !endOfFrame;
        }
    }
}
