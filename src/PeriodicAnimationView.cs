/*
 * Grows the panel from zero to its authored size over half a second each time it is enabled, and
 * completes any running tween when it is disabled.
 */
using UnityEngine;
using DG.Tweening;


public class PeriodicAnimationView : MonoBehaviour {
	void OnEnable(){
		Vector2 temp = GetComponent<RectTransform>().sizeDelta;
		GetComponent<RectTransform>().sizeDelta = Vector2.zero;
		ShortcutExtensions46.DOSizeDelta( GetComponent<RectTransform>(), temp, 0.5f );
    }
	void OnDisable(){
		GetComponent<RectTransform>().DOKill(true);
    }
}
