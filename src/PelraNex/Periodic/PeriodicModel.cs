/*
 * Plain model holding an id and a remaining time as Unity-serializable private fields exposed
 * through read-only properties. setRemainingTime overwrites the stored time, and
 * OnRemainingTimeChange is the event listeners subscribe to.
 */
using System;
using UnityEngine;

namespace PelraNex.Periodic
{
    public class PeriodicModel : IPeridocModel
    {
        [SerializeField]
        private int id;
        [SerializeField]
        private float remainingTime;

        public event EventHandler<PeriodicModelEvent.RemainingTimeChangeEventArgs> OnRemainingTimeChange;

        public PeriodicModel(int id, float remainingTime)
        {
            this.id = id;
            this.remainingTime = remainingTime;
        }

        public int getId { get { return id; } }

        public float getRemainingTime { get { return remainingTime; } }

        public void setRemainingTime(float remainingTime)
        {
            this.remainingTime = remainingTime;
        }
    }
}
