/*
 * Sets one renderer to the checkpoint sprite published by EnvironmentChangeManager whenever the
 * environment changes. It subscribes in Awake and unsubscribes in OnDestroy, so disabling the
 * object does not stop updates.
 */
using UnityEngine;

public class SpriteChanger : MonoBehaviour {
	
	
	public SpriteRenderer thisSpriteRenderer;
	
	void Awake () {
        GameplayEventsManager.OnEnvironmentChangeEvent += GameplayEventsManager_OnEnvironmentChangeEvent;
    }
    
    void OnDestroy()
    {
        GameplayEventsManager.OnEnvironmentChangeEvent -= GameplayEventsManager_OnEnvironmentChangeEvent;
    }
    
    void GameplayEventsManager_OnEnvironmentChangeEvent(EnvironmentName envName)
    {
        ChangeBodySprite();
    }
    
    void ChangeBodySprite()
    {
		thisSpriteRenderer.sprite = EnvironmentChangeManager.CheckpointSprite;
    }
}
