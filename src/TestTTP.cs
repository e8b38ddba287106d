/*
 * Two manual test hooks: InitTTP calls TTCore.Init and logs through DeveloperLog when its callback
 * fires, and TriggerAnalytic sends a "testAnalytic" event that carries only logTime.
 */
using UnityEngine;
using Fentaza.Core;
using PelraNex.RealTime;

public class TestTTP : MonoBehaviour
{
    public void InitTTP()
    {
        TTCore.Init((arg1, arg2) =>
        {
            DeveloperLog.SetLog("init TT  done");
        });
    }

    public void TriggerAnalytic()
    {
        var analyticData = new System.Collections.Generic.Dictionary<string, object>();
        analyticData.Add("logTime", RealTime.GetIntCurrentUnixTimestampSeconds());
        AnayticAdapter.SendCostumEvent("testAnalytic", analyticData);
    }
}
