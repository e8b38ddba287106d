/*
 * Replaces the bullet's sprite with EnemySpriteChangeManager.getBulletSprite() on every
 * environment change event. It subscribes in Awake and unsubscribes in OnDestroy, so it keeps
 * listening even while disabled.
 */
using UnityEngine;

public class BulletSpriteChanger : MonoBehaviour
{
	public UnityEngine.SpriteRenderer BodySprite;

	void Awake ()
	{
		if(BodySprite == null)
		{
			BodySprite = GetComponent<UnityEngine.SpriteRenderer>();
		}
		
		GameplayEventsManager.OnEnvironmentChangeEvent += GameplayEventsManager_OnEnvironmentChangeEvent;
	}

	void OnDestroy ()
	{
		GameplayEventsManager.OnEnvironmentChangeEvent -= GameplayEventsManager_OnEnvironmentChangeEvent;
	}

	void GameplayEventsManager_OnEnvironmentChangeEvent(EnvironmentName envName)
	{		
		BodySprite.sprite = EnemySpriteChangeManager.getBulletSprite();
	}
}
