using UnityEngine;

/// <summary>
/// Developer log: each line goes to the console.
/// </summary>
public static class DeveloperLog
{
    public static void SetLog(string log)
    {
        Debug.Log(log);
    }
}
