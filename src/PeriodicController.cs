/*
 * Owns the periodic reward cycle. On Start it builds the tier database and asks PeriodicValidate
 * for the current tier with its remaining time. It then hands that tier to the bonus system, whose
 * completion callback stores the finished tier in periodicClaim. ClaimPeriodic passes that tier to
 * the caller, moves to the next tier, restarts the timer and saves preferences.
 */
using System;
using UnityEngine;
using PelraNex.Utils;
using PelraNex.Preferences;
using PelraNex.Periodic;
using PelraNex.RealTime;

public class PeriodicController : Singleton<PeriodicController> {
    [SerializeField] PeriodicBonusSystem periodicBonusSystem;
    [SerializeField] PeriodicGemsModel periodicClaim;
    [SerializeField] PeriodicGemsModel periodicProcess;
    [SerializeField] bool isPeriodicDone;

    PeriodicDatabase periodicDatabase;
    PeriodicValidate periodicValidate;

    public static PeriodicDatabase GetPeriodicDatabase {
        get { return PeriodicController.instance.periodicDatabase; }
    }

    public static PeriodicGemsModel GetPeriodicClaim {
        get { return PeriodicController.instance.periodicClaim; }
    }

    public static PeriodicGemsModel GetPeriodicProcess {
        get { return PeriodicController.instance.periodicProcess; }
    }

    /// <summary>
    /// True exactly when a finished tier is waiting in periodicClaim.
    /// </summary>
    public static bool IsPeriodicDone {
        get { return !( PeriodicController.instance.periodicClaim == null ); }
    }

    void Start() {
        periodicDatabase = new PeriodicDatabase();
        periodicValidate = new PeriodicValidate( periodicDatabase );
        periodicProcess = periodicValidate.getPeriodicModel();
        periodicBonusSystem.StartPeriodic( periodicProcess, onPeriodicDone );
    }

    void OnApplicationQuit() {
    }

    void onPeriodicDone( PeriodicGemsModel periodicModel ) {
        periodicClaim = periodicModel;
    }
    /// <summary>
    /// Precondition: a tier must be waiting to be claimed, because periodicClaim is dereferenced.
    /// Advances to the next tier, restarts the timer, clears the claim and saves, so a scene reload
    /// resumes the next tier.
    /// </summary>
    public void ClaimPeriodic( Action<PeriodicGemsModel> callback ) {
        // The callback runs before periodicClaim is cleared, so it still sees the claimed tier.
        callback( periodicClaim );
        // On the last tier FindNext returns that same tier, so with tiers 0 to 7, tier 7 repeats
        // after each claim.
        periodicProcess = periodicDatabase.FindNext( periodicClaim.getId );
        periodicBonusSystem.ForceStartPeriodic( periodicProcess, onPeriodicDone );
        periodicClaim = null;
        TouchTankPreferences.instance.SaveData();
    }
}
