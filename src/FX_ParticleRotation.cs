/*
 * Each frame while its particles play, sets their start rotation from the z angle of a followed
 * transform, using its own transform when none is set.
 */
using UnityEngine;

public class FX_ParticleRotation : MonoBehaviour {
	private ParticleSystem thisParticleSystem;
	public Transform targetTransformToFollow;
	
	void Update () {
		if(thisParticleSystem == null) {
			thisParticleSystem = GetComponent<ParticleSystem>();
		}
		
		if(targetTransformToFollow == null) {
			targetTransformToFollow = transform;
		}
			
		if(thisParticleSystem.isPlaying) {
			// Converts to radians. Example: z of 0° gives 90°, about 1.571 rad, and z of 90° gives
			// 0.
			thisParticleSystem.startRotation = Mathf.Deg2Rad * (90f - targetTransformToFollow.localEulerAngles.z);	
		}
	}
}
