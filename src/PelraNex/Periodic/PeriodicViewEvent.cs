/*
 * Empty event-args type that PeriodicView raises when its claim button is pressed.
 */
using UnityEngine;
using System;

namespace PelraNex.Periodic{
    public class PeriodicViewEvent {
        [Serializable]
        public sealed class ClaimClickEventArgs : EventArgs { }
    }
}
