/*
 * Rebuilds the current periodic tier from saved preferences: the stored tier id, the date it was
 * saved and its remaining seconds. These default to tier 0, the current time, and the tier's full
 * wait.
 */
using System;
using UnityEngine;
using PelraNex.RealTime;
using PelraNex.Preferences;
using PelraNex.Utils;

public class PeriodicValidate {
    PeriodicDatabase periodicDatabase;

    public PeriodicValidate( PeriodicDatabase periodicDatabase ) {
        this.periodicDatabase = periodicDatabase;
    }

    public PeriodicGemsModel getPeriodicModel() {
        periodicDatabase = new PeriodicDatabase();

        int lastPeriodicId = TouchTankPreferences.instance.GetData(
            PeriodicConstant.periodicModelId, 0
        );

        DateTime periodicModelDate = TouchTankPreferences.instance.GetData(
            PeriodicConstant.periodicModelDate, DateTime.Now
        );

        PeriodicGemsModel lastPeriodicModel = periodicDatabase.FindById( lastPeriodicId );
        float lastremainingTime = TouchTankPreferences.instance.GetData(
            PeriodicConstant.periodicModelRemainingTime, lastPeriodicModel.getRemainingTime
        );

        // Subtracts the absolute number of seconds between the saved date and now. With 3600 s
        // left and a save made 1000 s ago, the result is 2600. Once the wait has passed, the
        // result goes below zero.
        float currentRemainingTime = lastremainingTime - (float) Math.Abs( ValidateTime.GetDiferentDate( periodicModelDate, DateTime.Now ).TotalSeconds );

        lastPeriodicModel.setRemainingTime( currentRemainingTime );

        return lastPeriodicModel;
    }
}
