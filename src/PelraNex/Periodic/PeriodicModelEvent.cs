/*
 * Empty EventArgs type carried by PeriodicModel's OnRemainingTimeChange event.
 */
using System;

namespace PelraNex.Periodic
{
    public class PeriodicModelEvent
    {
        [Serializable]
        public sealed class RemainingTimeChangeEventArgs : EventArgs { }
    }
}
