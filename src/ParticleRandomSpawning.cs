/*
 * Moves this object, not the watched sprite, to 50–99 units past the sprite's x whenever the
 * sprite is left of the camera and its bound point is off screen; it scrolls nothing itself.
 */
using UnityEngine;
using System;

public class ParticleRandomSpawning : OverridableMonoBehaviour {
	public Camera currentCamera;
	private Transform thisTransform;
	
	public SpriteRenderer parallaxSprites;
	private Transform parallaxSpritesTransform;
	
	public float OffsetX;
	private Vector3 spriteBoundValue;
	public BoundType spriteBound;
	public enum BoundType {
	    left,
	    right,
	    center
	}

	
	void Awake()
	{
		thisTransform = transform;
		parallaxSpritesTransform = parallaxSprites.transform;
	}
	
	void Start () 
	{
		SetNewPosition();
	}
	
	public override void UpdateMe() {
		if(parallaxSpritesTransform.position.x < currentCamera.transform.position.x)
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
			
			if(!parallaxSprites.IsSpriteVisibleFrom(spriteBoundValue, currentCamera, OffsetX)) {
				SetNewPosition();
			}
		}
	}
	
	private void SetNewPosition() {
		Vector3 vec = parallaxSpritesTransform.position;
		// The x, y and z come from the sprite, but the new position is applied to this object's
		// transform.
		thisTransform.position = new Vector3(vec.x + UnityEngine.Random.Range(50, 100), vec.y, vec.z);
	}
}
