// Stand-in for the Fentaza SDK's native-to-Unity callback dispatcher: queued callbacks run on a later frame.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Fentaza
{
    /// <summary>
    /// One hidden, persistent GameObject whose Update runs the callbacks the facades queued on an
    /// earlier frame, so no facade ever calls back inside the call that started the work.
    /// </summary>
    internal class SdkCallbacks : MonoBehaviour
    {
        private struct Pending
        {
            public int frame;
            public Action action;
        }

        private static SdkCallbacks runner;
        private static readonly List<Pending> pending = new List<Pending>();

        /// <summary>
        /// Queues an action to run on a frame after the current one.
        /// </summary>
        public static void Later(Action action)
        {
            if (action == null)
            {
                return;
            }
            if (runner == null)
            {
                GameObject go = new GameObject("FentazaSDK");
                UnityEngine.Object.DontDestroyOnLoad(go);
                runner = go.AddComponent<SdkCallbacks>();
            }
            Pending p;
            p.frame = Time.frameCount;
            p.action = action;
            pending.Add(p);
        }

        private void Update()
        {
            if (pending.Count == 0)
            {
                return;
            }
            int now = Time.frameCount;
            List<Action> due = new List<Action>();
            for (int i = 0; i < pending.Count; i++)
            {
                if (pending[i].frame < now)
                {
                    due.Add(pending[i].action);
                    pending.RemoveAt(i);
                    i--;
                }
            }
            for (int i = 0; i < due.Count; i++)
            {
                try
                {
                    due[i]();
                }
                catch (Exception e)
                {
                    Debug.LogError(e.ToString());
                }
            }
        }
    }
}
