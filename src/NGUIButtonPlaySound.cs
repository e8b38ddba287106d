/*
 * Plays an NGUI button's sound through MasterAudio's SFX group on press or on release, depending
 * on the trigger, and skips it while a UI state is active or the button is disabled.
 */
using UnityEngine;
using DarkTonic.MasterAudio;

public class NGUIButtonPlaySound : MonoBehaviour
{
	public enum Trigger
	{
		OnPress,	// Activated on PointerDown
		OnRelease,	// Activated on PointerClick
	}
	
	public AudioName buttonSoundToPlay;
	public Trigger trigger = Trigger.OnPress;
	
	bool mIsOver = false;
	
	bool canPlay
	{
		get
		{
			if (!enabled) return false;
			
			UIButton btn = GetComponent<UIButton>();
			return btn == null || btn.isEnabled;
		}
	}
		
	// Called by the event system
	void OnPress (bool isPressed)
	{
		if (trigger == Trigger.OnPress)
		{
			// In OnPress mode, repeated reports of the same pressed state are ignored.
			if (mIsOver == isPressed) return;
			mIsOver = isPressed;
		}
		if(StateManager.IsActiveUI) { return; }
		
		if (canPlay && (isPressed == true && trigger == Trigger.OnPress || isPressed == false && trigger == Trigger.OnRelease))
		{
			MasterAudio.PlaySoundAndForget("SFX", 1.0f, 1.0f, 0f, buttonSoundToPlay.ToString());
		}
	}
}
