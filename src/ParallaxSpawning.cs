/*
 * Loops a row of parallax sprites. Each one moves along x at Speed times the player's move speed,
 * and a sprite that lies left of the camera with its bound point off screen jumps forward by
 * OffsetX times the sprite count.
 */
using UnityEngine;

public class ParallaxSpawning : OverridableMonoBehaviour {
	public Camera currentCamera;
	private Transform currentCameraTransform;
	
	public SpriteRenderer[] parallaxSprites;
	private Transform[] parallaxSpritesTransform;
	
	public float OffsetX;
	public float Speed;
	public BoundType spriteBound;
	public enum BoundType {
	    left,
	    right,
	    center
	}
	private Vector3 spriteBoundValue;
	
	void Awake()
	{
		// Sized here but filled in Start, which must run before UpdateMe reads the transforms.
		parallaxSpritesTransform = new Transform[parallaxSprites.Length];
	}
	
	void Start () 
	{
		currentCameraTransform = currentCamera.transform;
		
		for(int i = 0; i < parallaxSprites.Length; ++i) {
			parallaxSpritesTransform[i] = parallaxSprites[i].transform;
		}
	}
	
	public override void UpdateMe() {
		for(int i = 0; i < parallaxSprites.Length; ++i) {
			if(parallaxSpritesTransform[i].position.x < currentCameraTransform.position.x)
			{
				if(spriteBound == BoundType.left) {
					spriteBoundValue = parallaxSprites[i].bounds.min;
				}
				      
				if(spriteBound == BoundType.right) {
					spriteBoundValue = parallaxSprites[i].bounds.max;
				}
				      
				if(spriteBound == BoundType.center) {
					spriteBoundValue = parallaxSprites[i].bounds.center;
				}
				
				if(!parallaxSprites[i].IsSpriteVisibleFrom(spriteBoundValue, currentCamera, OffsetX)) {
					// Example: with three sprites and OffsetX 20, the sprite jumps 60 units.
					// OffsetX also shifts the bound point in the visibility test.
					parallaxSpritesTransform[i].position += new Vector3(OffsetX * parallaxSprites.Length, 0, 0);
				}
			}
			
			if(GameController.currentGameState != GameplayState.Dead && GameController.currentGameState != GameplayState.End) {
				parallaxSpritesTransform[i].position += new Vector3(Speed * Time.deltaTime * 
					GameController.playerMovement.CurrentMoveSpeed, 0, 0);
			}
		}
	}
}
