/*
 * Fades the sprite from opaque white to transparent each time the object is enabled: after one
 * second, alpha drops by 0.1 every 0.1 seconds until it reaches zero or below.
 */
using UnityEngine;
using System.Collections;

public class FX_ParticleColor : MonoBehaviour
{
	private Color spriteColor;
	private SpriteRenderer targetSprite;
	
	void Awake() {
		targetSprite = GetComponent<SpriteRenderer>();
	}
	
	void Start() {
		spriteColor = targetSprite.color;
	}
	
	void OnEnable() {
		spriteColor = Color.white;
		targetSprite.color = spriteColor;
		StartCoroutine(AnimateColor());
	}
	
	IEnumerator AnimateColor() {
		yield return new WaitForSeconds(1f);
		while(spriteColor.a > 0f) {
			spriteColor.a -= 0.1f;
			targetSprite.color = spriteColor;
			yield return new WaitForSeconds(0.1f);
		}
	}
}
