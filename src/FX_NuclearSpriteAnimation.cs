/*
 * Shows a nuclear flash on request: it activates the effect object, rewinds the child tweens and
 * plays the background tween forward, then after one second reverses all of them and hides the
 * object a second later.
 */
using UnityEngine;
using System.Collections;

public class FX_NuclearSpriteAnimation : MonoBehaviour {
	public TweenScale BGTween;
	public UITweener[] childTween;
	public GameObject NuclearFX;
	
	void Awake() {
		NuclearFX.SetActive(false);
	}
	
	public void OnNuclearButtonPressed() {
		StartCoroutine(StartNuclearAnimation());
	}
	
	IEnumerator StartNuclearAnimation() {
		NuclearFX.SetActive(true);
		for(int i = 0; i < childTween.Length; ++i) { childTween[i].ResetToBeginning(); }
		yield return null;
		BGTween.PlayForward();
		StartCoroutine(ResetSpriteFX());
	}
	
	IEnumerator ResetSpriteFX() {
		yield return new WaitForSeconds(1f);
		for(int i = 0; i < childTween.Length; ++i) { childTween[i].PlayReverse(); }
		BGTween.PlayReverse();
		yield return new WaitForSeconds(1f);
		NuclearFX.SetActive(false);
	}
}
