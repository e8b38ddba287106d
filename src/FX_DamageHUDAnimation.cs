using UnityEngine;
using System.Collections;
using DarkTonic.CoreGameKit;
using DG.Tweening;
using TMPro;

public class FX_DamageHUDAnimation : MonoBehaviour {
	private TextMeshPro DamageText;
	private Transform thisTransform;
	
	void Awake() {
		thisTransform = GetComponent<Transform>();
		DamageText = GetComponent<TextMeshPro>(); 
	}
	
	
	/// <summary>
	/// Reset clears the text and restores full alpha, undoing the fade left on a pooled instance.
	/// </summary>
	public void SetText(string text) {
		Reset();
		DamageText.text = text;
	}
	
	void OnEnable() {
		StartCoroutine(StartAnimation());
	}
	
	void Reset() {
		DamageText.text = string.Empty;
		DamageText.color = new Color(DamageText.color.r, DamageText.color.g, DamageText.color.b, 1f);
	}
	
	/// <summary>
	/// Rises 1.5 units over 1 s, then fades to transparent white after a further delay. The object
	/// returns to the pool once the sequence has ended, 2.5 s after enabling.
	/// </summary>
	IEnumerator StartAnimation() {
		Sequence thisSequence = DOTween.Sequence();
		thisSequence.Append(thisTransform.DOLocalMoveY( 1.5f, 1.0f ).SetRelative() );
		thisSequence.Append(DOTween.To(() => DamageText.color, (Color col) => DamageText.color = col, new Color(1f, 1f, 1f, 0f), 0.5f).SetDelay( 1f ) );
		
		yield return thisSequence.WaitForCompletion();
		PoolBoss.Despawn(thisTransform);
	}
}
