/*
 * Supplies a coroutine delay counted in real time, so it keeps counting while Time.timeScale is
 * zero.
 */
using UnityEngine;
using System.Collections;

public class CoroutineUtil : MonoBehaviour {
	
	/// <summary>
	/// Waits for real seconds.
	/// </summary>
	public static IEnumerator WaitForRealSeconds(float time){
		float start = Time.realtimeSinceStartup;
        while (Time.realtimeSinceStartup < start + time)
        {
            yield return null;
        }
    }
}
