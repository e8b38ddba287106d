/*
 * Scrolls one parallax sprite along x at Speed times the player's move speed. Once the sprite is
 * left of the camera and its chosen bound point is off screen, it jumps 50 to 99 units further
 * along x; integer Range excludes 100.
 */
using UnityEngine;
using System;

public class ParallaxRandomSpawning : OverridableMonoBehaviour {
	public Camera currentCamera;
	private Transform currentCameraTransform;
	
	public SpriteRenderer parallaxSprites;
	private Transform parallaxSpritesTransform;
	
	public float OffsetX;
	private Vector3 spriteBoundValue;
	public float Speed;
	public BoundType spriteBound;
	public enum BoundType {
		left,
		right,
		center
	}

	void Awake()
	{
		parallaxSpritesTransform = parallaxSprites.transform;
	}
	
	void Start () 
	{
		currentCameraTransform = currentCamera.transform;
		
		SetNewPosition();
	}
	
	public override void UpdateMe() {
		if(parallaxSpritesTransform.position.x < currentCameraTransform.position.x)
		{
			if(spriteBound == BoundType.left) {
				spriteBoundValue = parallaxSprites.bounds.min;
			}
			
			if(spriteBound == BoundType.right) {
				spriteBoundValue = parallaxSprites.bounds.max;
			}
			
			if(spriteBound == BoundType.center) {
				spriteBoundValue = parallaxSprites.bounds.center;
			}
			
			// The bound point is shifted by OffsetX before the screen test, so OffsetX moves the
			// edge at which the jump happens.
			if(!parallaxSprites.IsSpriteVisibleFrom(spriteBoundValue, currentCamera, OffsetX)) {
				SetNewPosition();
			}
		}
		
		// Scrolling halts in the End and Dead states, but the repositioning check still runs.
		if(GameController.currentGameState != GameplayState.End && GameController.currentGameState != GameplayState.Dead) {
			parallaxSpritesTransform.position += new Vector3(Speed * Time.deltaTime * 
				GameController.playerMovement.CurrentMoveSpeed, 0, 0);
		}
	}
	
	private void SetNewPosition() {
		Vector3 vec = parallaxSpritesTransform.position;
		parallaxSpritesTransform.position = new Vector3(vec.x + UnityEngine.Random.Range(50, 100), vec.y, vec.z);
	}
}
