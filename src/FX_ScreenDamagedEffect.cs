/*
 * Shows the screen-damage sprite only while the reported player health equals exactly 1, listening
 * to the health-changed event only while enabled.
 */
using UnityEngine;

public class FX_ScreenDamagedEffect : MonoBehaviour
{
	private UISprite thisSprite;
	
	void Awake ()
	{
		if(thisSprite == null) {
			thisSprite = GetComponent<UISprite>();
		}
	}
	
	void OnEnable() {
		GameplayEventsManager.OnPlayerHealthChangedEvent += GameplayEventsManager_OnPlayerHealthChangedEvent;
	}
	
	void OnDisable() {
		GameplayEventsManager.OnPlayerHealthChangedEvent -= GameplayEventsManager_OnPlayerHealthChangedEvent;
	}
	
	private void GameplayEventsManager_OnPlayerHealthChangedEvent (float value)
	{
		// Any other value, including 0 or values above 1, hides the sprite.
		if(value == 1f){
			thisSprite.enabled = true; }else{ thisSprite.enabled = false;
		}
	}
}
