/*
 * Builds and sends one "kadosaku" custom event through AnayticAdapter. It turns the source, state
 * and feedback enums into fixed strings and adds a log time and, for DISTANCE_120 only, the last
 * session distance.
 */
using System.Collections.Generic;

public class KadosakuGameAnalytic {

    public enum KSSource
    {
        DISTANCE_120,
        DAILY_REWARD
    }

    public enum KSState
    {
        REQUEST,
        FEEDBACK,
    }

    public enum KSFeedback
    {
        ON_REQUEST,
        SUCCESS_GIVEREWARD,
        SUCCESS_NOTGIVEREWARD,
        FAILED
    }

    /// <summary>
    /// Each mapper returns string.Empty for a value it does not list, so a new enum member with no
    /// case here reaches analytics as an empty field.
    /// </summary>
    private static string getStringKSSource(KSSource source)
    {
        string value = string.Empty;
        switch(source)
        {
        case KSSource.DISTANCE_120:
            value = "distance120";
            break;
        case KSSource.DAILY_REWARD:
            value = "dailyReward";
            break;
        }
        return value;
    }

    private static string getStringKSState(KSState state)
    {
        string value = string.Empty;
        switch(state)
        {
        case KSState.REQUEST:
            value = "KS_REQUEST";
            break;
        case KSState.FEEDBACK:
            value = "KS_FEEDBACK";
            break;
        }
        return value;
    }

    private static string getStringKSFeedback(KSFeedback feedback)
    {
        string value = string.Empty;
        switch(feedback)
        {
        case KSFeedback.ON_REQUEST:
            value = "ON_REQUEST";
            break;
        case KSFeedback.SUCCESS_GIVEREWARD:
            value = "SUCCESS_GIVEREWARD";
            break;
        case KSFeedback.SUCCESS_NOTGIVEREWARD:
            value = "SUCCESS_NOTGIVEREWARD";
            break;
        case KSFeedback.FAILED:
            value = "FAILED";
            break;
        }
        return value;
    }

    public static void sendAnalyticForKadosaku(KSSource source, KSState state, KSFeedback feedback)
    {
        // Sources other than DISTANCE_120 report distance 0, so a DAILY_REWARD event always
        // carries zero.
        int distance = 0;
        if(source == KSSource.DISTANCE_120)
        {
            distance = GameData.LastSessionDistance;
        }

        var analyticData = new Dictionary<string, object>();
        // A fresh dictionary is built on every call, so each key is added once and Add cannot hit
        // a duplicate.
        analyticData.Add("logTime", PelraNex.RealTime.RealTime.GetIntCurrentUnixTimestampSeconds());
        analyticData.Add("distance", distance);
        analyticData.Add("sourceKS", getStringKSSource(source));
        analyticData.Add("stateKS", getStringKSState(state));
        analyticData.Add("feedbackKS", getStringKSFeedback(feedback));
        AnayticAdapter.SendCostumEvent("kadosaku", analyticData);
    }
}
