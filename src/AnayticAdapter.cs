/*
 * Writes each event as a readable line through DeveloperLog, then forwards the same name and
 * dictionary to TTAnalytics.
 */
using System.Collections.Generic;
using KSDebug;
using Fentaza.Analytics;

public class AnayticAdapter
{
    public static void SendCostumEvent( string eventName, Dictionary<string,object> eventData ){
		string eventNameLog = "[" + eventName + "] : ";
		string eventParamLog = string.Empty;
		foreach ( var entry in eventData ) {
			// Builds text such as [clickLog] : (buttonName,play),(sourceButton,MainMenu), with a
			// trailing comma.
			eventParamLog += "(" + entry.Key + "," + entry.Value + ")," ;
		}
		DeveloperLog.SetLog(eventNameLog + eventParamLog);
		TTAnalytics.SendCustomEvent(eventName,eventData);
    }
}
