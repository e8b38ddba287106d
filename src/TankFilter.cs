/*
 * Carries the underscore-separated tank id string that filterTankModels splits and matches.
 */
using UnityEngine;

public class TankFilter
{
    public string currentTankData;

    public TankFilter(string data)
    {
        currentTankData = data;
    }
}
