/*
 * Shows the aiming trajectory sprites while the player is in the Aim state: entering Aim hides
 * them all and then enables them one by one every 0.15 seconds, while any other state stops the
 * blink and hides them all.
 */
using UnityEngine;
using System.Collections;

public class TrajectoryEffect : MonoBehaviour {
	public SpriteRenderer[] trajectorySprite;
	public bool isAiming;
	
	
	void Awake() {
		SetSpriteActiveStatus(false);
	}
	
	void OnEnable(){
		GameplayEventsManager.OnPlayerChangeStateEvent += GameplayEventsManager_OnPlayerChangeStateEvent;
	}
	
	void OnDisable() {
		GameplayEventsManager.OnPlayerChangeStateEvent -= GameplayEventsManager_OnPlayerChangeStateEvent;
	}
	
	void GameplayEventsManager_OnPlayerChangeStateEvent (PlayerState state)
	{
		if(state == PlayerState.Aim) {
			StartTrajectoryEffect();
		} else {
			StopTrajectory();
		}
	}
	
	public void StartTrajectoryEffect(){
		isAiming = true;
		StartCoroutine(BlinkingTrajectory());
	}
	
	private void SetSpriteActiveStatus(bool value) {
		for(int i = 0; i < trajectorySprite.Length; ++i) {
			trajectorySprite[i].enabled = value;
		}
	}
	
	private IEnumerator BlinkingTrajectory() {
		if(isAiming) {
			SetSpriteActiveStatus(false);
			for(int i = 0; i < trajectorySprite.Length; ++i){
				yield return new WaitForSeconds(0.15f);
				// isAiming is read again after every wait, not only when the blink starts.
				if(isAiming) {
					trajectorySprite[i].enabled = true;
				}
			}
		}
	}
	
	/// <summary>
	/// Stops a running blink, so it enables no further sprites.
	/// </summary>
	public void StopTrajectory(){	
		isAiming = false;
		// Ends any blink running on this component before every sprite is hidden.
		StopAllCoroutines();
		SetSpriteActiveStatus(false);
	}
}
