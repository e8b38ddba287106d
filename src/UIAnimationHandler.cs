/*
 * Static DOTween helpers that slide a UI element by its anchored position. The delay argument is
 * used as the tween duration in seconds.
 */
using UnityEngine;
using DG.Tweening;

public class UIAnimationHandler
{
	public static void MoveLeft(RectTransform obj,float delay){
		
		// A null target is ignored. The element slides to x = -500 with its y kept, easing out,
		// and is deactivated when the tween completes. MoveRight, MoveUp and MoveDown do the same
		// toward +500 or -500 on their axis.
		if (obj == null)
			return;
	        obj.DOAnchorPos (new Vector2 (-500, obj.anchoredPosition.y), delay, false)
					.SetEase (Ease.OutCirc).OnComplete (() => {
			obj.gameObject.SetActive(false);
		});
	}

	public static void MoveRight(RectTransform obj,float delay){
		if (obj == null)
			return;
	        obj.DOAnchorPos (new Vector2 (500, obj.anchoredPosition.y), delay, false)
					.SetEase (Ease.OutCirc).OnComplete (() => {
			obj.gameObject.SetActive(false);
		});
		
	}

	public static void MoveUp(RectTransform obj,float delay){
		
		if (obj == null)
			return;
	        obj.DOAnchorPos (new Vector2 ( obj.anchoredPosition.x, 500), delay, false)
					.SetEase (Ease.OutCirc).OnComplete (() => {
			obj.gameObject.SetActive(false);
		});
		
	}

	public static void MoveDown(RectTransform obj,float delay){
		
		if (obj == null)
			return;
	        obj.DOAnchorPos (new Vector2 ( obj.anchoredPosition.x, -500), delay, false)
					.SetEase (Ease.OutCirc).OnComplete (() => {
			obj.gameObject.SetActive(false);
		});
		
	}

	public static void MoveTo(RectTransform obj,Vector2 pos, float delay){
		// Activates the element first, so one hidden by the Move helpers shows while it bounces
		// into place.
		obj.gameObject.SetActive (true);
	        obj.DOAnchorPos (pos, delay, false)
					.SetEase (Ease.OutBounce);
		
	}

	public static void MoveFromUp(RectTransform obj, float delay){
		// The current position is taken as the destination, so the element snaps to y = 500 and
		// bounces back to where it was.
		Vector2 targetRect = obj.anchoredPosition;
		obj.anchoredPosition = new Vector2 (obj.anchoredPosition.x, 500);
		MoveTo (obj, targetRect, delay);
	}


	public static void MoveFromBottom(RectTransform obj, float delay){
		Vector2 targetRect = obj.anchoredPosition;
		obj.anchoredPosition = new Vector2 (obj.anchoredPosition.x, -500);
		MoveTo (obj, targetRect, delay);
	}
}
