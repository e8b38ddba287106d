// Stand-in for UniRx (UniRx.MainThreadDispatcher): a hidden object whose Update runs UniRx's timers on the engine's frame clock.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace UniRx
{
    public class MainThreadDispatcher : MonoBehaviour
    {
        class Timer : IDisposable
        {
            public float Deadline;
            public Action Action;
            public bool Cancelled;

            public void Dispose()
            {
                Cancelled = true;
            }
        }

        static MainThreadDispatcher instance;
        static readonly List<Timer> timers = new List<Timer>();

        /// <summary>
        /// Runs action on the first frame whose unscaled time is at least seconds after now.
        /// Dispose the result to cancel.
        /// </summary>
        public static IDisposable Schedule(float seconds, Action action)
        {
            EnsureInstance();
            Timer timer = new Timer();
            timer.Deadline = Time.unscaledTime + seconds;
            timer.Action = action;
            timers.Add(timer);
            return timer;
        }

        static void EnsureInstance()
        {
            if (instance != null)
                return;
            GameObject go = new GameObject("MainThreadDispatcher");
            instance = go.AddComponent<MainThreadDispatcher>();
            DontDestroyOnLoad(go);
        }

        void Update()
        {
            float now = Time.unscaledTime;
            // Copied first: a timer's action may schedule or cancel others.
            Timer[] current = timers.ToArray();
            foreach (Timer timer in current)
            {
                if (timer.Cancelled)
                {
                    timers.Remove(timer);
                }
                else if (now >= timer.Deadline)
                {
                    timers.Remove(timer);
                    timer.Action();
                }
            }
        }
    }
}
