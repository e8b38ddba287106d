/*
 * Pulls this system's particles toward a target transform and plays a coin sound as each one
 * arrives. On enable it pre-simulates the system for one second, waits 0.75 seconds, takes one
 * snapshot of the live particles, and then moves that fixed set every frame until disabled, when
 * the system is stopped and cleared.
 */
using UnityEngine;
using System.Collections;
using BitStrap;

public class FX_TranslateAnimation : MonoBehaviour {
	public BitStrap.ParticleController thisParticleController;
	public ParticleSystem sourceParticle;
	public Transform targetTransform;
	public ParticleSystem.Particle[] m_Particles;
	
	void Awake() {
		if(sourceParticle == null) {
			sourceParticle = GetComponent<ParticleSystem>();
		}
	}
	
	void Start() {
		if(thisParticleController.rootParticleSystem == null) {
			thisParticleController.rootParticleSystem = sourceParticle;
		}
		
		// Sized to maxParticles so that GetParticles can return every live particle.
		if (m_Particles == null || m_Particles.Length < sourceParticle.maxParticles) {
			m_Particles = new ParticleSystem.Particle[sourceParticle.maxParticles];
		}
	}
	
	public void OnEnable() {
		StopCoroutine(AnimateParticle());
		
		if(thisParticleController != null) {
			thisParticleController.Simulate (1f, true);
		}
		StartCoroutine( AnimateParticle() );
	}
	
	public void OnDisable() {
		thisParticleController.Stop();
		sourceParticle.Clear ();
	}
	
	IEnumerator AnimateParticle() {
		yield return new WaitForSeconds (0.75f);
		// The count is taken once, so particles born later are never moved.
		int particleAlive = sourceParticle.GetParticles (m_Particles);
		while(true) {
			for (int i = 0; i < particleAlive; i++)
			{
				// Moves each particle at 3 units per second; when it lands exactly on the target,
				// it plays the sound and then parks the particle at (1000, 1000, 0).
				m_Particles[i].position =  Vector3.MoveTowards(m_Particles[i].position, targetTransform.position, Time.deltaTime * 3f);
				if(m_Particles[i].position == targetTransform.position) {
					AudioManager.PlaySFX(AudioName.SFX_Coin);
					m_Particles[i].position = new Vector3(1000, 1000, 0f);
				}
			}
			sourceParticle.SetParticles(m_Particles, particleAlive);
			yield return null;
		}
	}
}
