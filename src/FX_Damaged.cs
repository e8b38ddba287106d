/*
 * Plays a fire particle effect while the linked Health sits at exactly one set value, and stops it
 * at any other value, checking on each UpdateMe tick.
 */
using UnityEngine;
using DarkTonic.CoreGameKit;
using BitStrap;

public class FX_Damaged : OverridableMonoBehaviour
{
	private ParticleSystem FireFX;
	public Health charHealth;
	public int triggeredHealth;
	public BitStrap.ParticleController thisParticleController;
	
	void Awake() {
		if(thisParticleController.rootParticleSystem == null ) {
			thisParticleController.rootParticleSystem = GetComponent<ParticleSystem>();
		}
		if(FireFX == null) {
			FireFX = GetComponent<ParticleSystem>();
		}
		
		if(charHealth == null) {
			charHealth = GetComponent<Health>();
		}
	}
	
	public override void UpdateMe() {
		// This is an exact match, so the effect runs only at triggeredHealth and not below it; the
		// isPlaying checks keep it from restarting or re-stopping on every tick.
		if(charHealth._currentHealth == triggeredHealth) {
			if(!FireFX.isPlaying) {
				thisParticleController.Play();
			}
		} else {
			if(FireFX.isPlaying) {
				thisParticleController.Stop();
			}
		}
	}
}
