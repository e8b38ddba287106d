/*
 * Schedules local notifications through the native notification library. RegisterNotification
 * stores the preferences and adds a try-tank reminder. When a periodic time is saved, it also adds
 * a periodic-reward reminder, then dispatches the shared static list. UnregisterNotification
 * empties that list and dispatches it empty.
 */
using Fentaza.NativeNotification;
using System.Collections.Generic;
using System;
using UnityEngine;

public class TouchTankNotification {
    static TouchTankPreferences preferencess;
    static List<INativeNotificationResult> notifications = new List<INativeNotificationResult>();

    public static void RegisterNotification(TouchTankPreferences preferences) {
        preferencess = preferences;

        registerRentTankNotif();
        registerPeriodicNotif();
        Fentaza.NativeNotification.TTNativeNotification.Dispatch( notifications );
    }

    public static void UnregisterNotification() {
        Debug.Log("unregis notif");
        notifications.Clear();
        Fentaza.NativeNotification.TTNativeNotification.Dispatch( notifications );
    }

    private static void registerRentTankNotif() {
        // The try-tank reminder is scheduled one day after the last play time.
        DateTime lasPlayDateTime = GameData.LastPlay.AddDays( 1 );

        notifications.Add( TTNativeNotification.CreateNotification(
            1,
            LocalizeFactory.GetText( "NOTIF TITLE TRY TANK" ),
            LocalizeFactory.GetText( "NOTIF DESC TRY TANK" ),
            lasPlayDateTime
        ) );
    }

    private static void registerPeriodicNotif() {
        // A value of -1 means no remaining time is saved, so no periodic reminder is added. With
        // 600 seconds left, the reminder is scheduled ten minutes from now.
        int periodicRemainingTime = preferencess.GetData<int>( "periodicModelRemainingTime", -1 );

        if ( periodicRemainingTime != -1 ) {
            DateTime periodicModalDate = DateTime.Now.AddSeconds( periodicRemainingTime );

            notifications.Add( TTNativeNotification.CreateNotification(
                2,
                LocalizeFactory.GetText( "NOTIF TITLE PERIODIC" ),
                LocalizeFactory.GetText( "NOTIF DESC PERIODIC" ),
                periodicModalDate
            ) );
        }
    }
}
