/*
 * Model with an id and a settable remaining time, plus an event for remaining-time changes that
 * listeners can follow.
 */
using System;


namespace PelraNex.Periodic
{
    public interface IPeridocModel
    {
        int getId { get; }

        float getRemainingTime { get; }

        void setRemainingTime(float remainingTime);

        event EventHandler<PeriodicModelEvent.RemainingTimeChangeEventArgs> OnRemainingTimeChange;
    }
}
