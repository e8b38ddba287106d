/*
 * Starts its sound effect whenever the object is enabled and, on disable, stops that same playing
 * sound if one was returned.
 */
using UnityEngine;
using DarkTonic.MasterAudio;

public class ObjectSFX : MonoBehaviour
{
	public AudioName thisAudioName;
	private PlaySoundResult thisSoundResult;
	
	void OnEnable ()
	{
		thisSoundResult = AudioManager.PlaySFX(thisAudioName);	
	}
	
	/// <summary>
	/// Raises the disable event.
	/// </summary>
	void OnDisable() {
		if(thisSoundResult != null) {
			AudioManager.StopSFX(thisSoundResult);
		}
	}
}
