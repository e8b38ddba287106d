using System;
using UnityEngine;

namespace PelraNex.Periodic
{
    /// <summary>
    /// Counts one tier down on its own clock, without changing the tier object, and reports the
    /// tier once when its time is up.
    /// </summary>
    public class PeriodicSystem<T> : MonoBehaviour where T : class, IPeridocModel
    {
        T currentModel;
        float remainingTime;
        bool isRunning;
        Action<T> onDone;

        public T getCurrentPeriodicModels { get { return currentModel; } }

        public float getRemainingTime { get { return remainingTime; } }

        /// <summary>
        /// Starts counting the tier from its remaining time, unless a tier is already counting.
        /// </summary>
        public void StartPeriodic(T model, Action<T> onDone)
        {
            if (isRunning)
                return;
            ForceStartPeriodic(model, onDone);
        }

        public void ForceStartPeriodic(T model, Action<T> onDone)
        {
            currentModel = model;
            remainingTime = model.getRemainingTime;
            this.onDone = onDone;
            isRunning = true;
        }

        void Update()
        {
            if (!isRunning)
                return;
            remainingTime = Mathf.Max(0f, remainingTime - Time.unscaledDeltaTime);
            if (remainingTime <= 0f)
            {
                isRunning = false;
                if (onDone != null)
                    onDone(currentModel);
            }
        }
    }
}
