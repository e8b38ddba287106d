/*
 * Ties a BitStrap ParticleController to the object's active state, playing on enable and stopping
 * on disable, and defaults its root system to the local ParticleSystem.
 */
using BitStrap;
using UnityEngine;

public class FX_ParticleController : MonoBehaviour {
	public ParticleController thisParticleController;
	
	void Awake() {
		if(thisParticleController.rootParticleSystem == null) {
			thisParticleController.rootParticleSystem = GetComponent<ParticleSystem>();
		}
	}
	
	void OnEnable() {
		thisParticleController.Play();
	}
	
	void OnDisable() {
		thisParticleController.Stop();
	}
}
