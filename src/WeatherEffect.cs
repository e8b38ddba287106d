/*
 * Replaces the environment effect under this transform whenever the environment changes, loading a
 * prefab from Resources by a path built from GamePath and GameData.currentEnvironment.
 */
using UnityEngine;

public class WeatherEffect : MonoBehaviour {
	private GameObject currentEnvFX;
	private Transform thisTransform;
	
	void Awake() {
		thisTransform = transform;
	}
	
	void ChangeFX() {
		if(currentEnvFX != null) {
			Destroy(currentEnvFX);
		}
		
		GameObject prefab = Resources.Load<GameObject>(GamePath.EnvironmentFxPath + GameData.currentEnvironment);
		currentEnvFX = Instantiate(prefab, thisTransform.position, Quaternion.identity);
		currentEnvFX.transform.parent = thisTransform;
		// Reset after parenting, because setting parent keeps the world scale.
		currentEnvFX.transform.localScale = Vector3.one;
	}
	
	void OnEnable() {
		GameplayEventsManager.OnEnvironmentChangeEvent += GameplayEventsManager_OnEnvironmentChangeEvent;
	}
	
	void OnDisable() {
		GameplayEventsManager.OnEnvironmentChangeEvent -= GameplayEventsManager_OnEnvironmentChangeEvent;
	}
	
	/// <summary>
	/// The event's argument is ignored; the prefab name comes from GameData.currentEnvironment.
	/// </summary>
	void GameplayEventsManager_OnEnvironmentChangeEvent (EnvironmentName name)
	{
		ChangeFX();
	}
}
