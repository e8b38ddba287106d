/*
 * Each time the game enters Play, shows a random localized tip. Random.Range with ints excludes
 * its maximum, so the keys run from TIPS1 to TIPS9.
 */
using UnityEngine;

public class TipsRandomize : MonoBehaviour {

	public UILabel tipsLabel;

	int tipsCount = 9;

	void OnEnable()
	{
		GameplayEventsManager.OnGameStateChangeEvent += GameplayEventsManager_OnGameStateChangeEvent;
	}
	
	void OnDisable()
	{
		GameplayEventsManager.OnGameStateChangeEvent -= GameplayEventsManager_OnGameStateChangeEvent;
	}

	void GameplayEventsManager_OnGameStateChangeEvent (GameplayState state)
	{
		if (state == GameplayState.Play) {
			tipsLabel.text = I2.Loc.ScriptLocalization.Get("TIPS"+ Random.Range(1,tipsCount + 1));
		}
	}
}
