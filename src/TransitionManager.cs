/*
 * Keeps one persistent transition object across scenes. Each transition closes two frame
 * animations, sets the Transition state and stops all audio. A scene transition then loads the
 * scene asynchronously and waits for it, while a time transition just waits. Both finish by
 * reopening the frames after half a second.
 */
using System.Collections;
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

using DG.Tweening;

using DarkTonic.MasterAudio;

public class TransitionManager : MonoBehaviour {

	public DOTweenAnimation FrameUp;
	public DOTweenAnimation FrameBottom;
	public bool isTransitionActive;

	public static TransitionManager instance{
		get;
		private set;
	}

	void Awake(){
		// The first instance survives scene loads, and any later copy destroys itself, so instance
		// always points at the original.
		if(instance == null){
			instance = this;
			DontDestroyOnLoad(gameObject);
		} else if(instance != this){
			Destroy(gameObject);	//Check if another Class instance exists, destroy if one already here
		}
	}

	IEnumerator StartTimeTransition(float time){
		yield return  new WaitForSeconds(time);

		yield return StartCoroutine(CloseFrame());

		yield return new WaitForSeconds(0.5f);

		StartCoroutine(OpenFrame());

	}

		
	IEnumerator StartSceneTransition(SceneId sceneId){
		yield return StartCoroutine(CloseFrame());

		// The SceneId value is used directly as the scene's build index.
		var async = SceneManager.LoadSceneAsync((int)sceneId);
		
		while(!async.isDone){
			yield return new WaitForEndOfFrame();
		}

		yield return new WaitForSeconds(0.5f);
		
		StartCoroutine(OpenFrame());
	}


	IEnumerator CloseFrame(){
		GameplayEventsManager.ChangeGameState(GameplayState.Transition);

		MasterAudio.StopEverything();

		FrameUp.DOPlayForward();
		FrameBottom.DOPlayForward();

		yield return new WaitForSeconds(0.3f);

		// The close sound plays 0.3 seconds after the frames start moving.
		PlaySFX(AudioName.SFX_CloseFrame);
	}

	IEnumerator OpenFrame(){
		yield return new WaitForSeconds(0.3f);
		
		PlaySFX(AudioName.SFX_OpenFrame);

		FrameUp.DOPlayBackwards();
		FrameBottom.DOPlayBackwards();
		
		yield return new WaitForSeconds(1.0f);
	}

	public void ToggleTransition(){
		isTransitionActive = !isTransitionActive;
	}

	void PlaySFX(AudioName audioName){
		// The sound is skipped when the SFX group is muted.
		if(MasterAudio.GrabGroup(GameData.stringAudioTypeFromEnum[(int)AudioType.SFX], true).isMuted)
			return;
		MasterAudio.PlaySound(GameData.stringAudioTypeFromEnum[(int)AudioType.SFX], 1f, 1f, 0f, GameData.audioNameAsString[audioName]);
	}

	public void TimeTransition(float time){
		
		StartCoroutine(StartTimeTransition(time));
	}
	
	public void SceneTransition(SceneId sceneid){
		StartCoroutine(StartSceneTransition(sceneid));
	}


}
