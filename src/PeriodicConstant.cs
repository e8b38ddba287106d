/*
 * Preference keys under which the current periodic tier id, its save date and its remaining
 * seconds are stored.
 */
using UnityEngine;

public class PeriodicConstant {
    public const string periodicModelId = "periodicModelId";
    public const string periodicModelDate = "periodicModelDate";
    public const string periodicModelRemainingTime = "periodicModelRemainingTime";
}
