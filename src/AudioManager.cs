/*
 * Plays sound effects and background music through MasterAudio groups named by
 * GameData.stringAudioTypeFromEnum, and keeps each channel's on/off choice. Start reads the saved
 * "bgmStatus" and "sfxStatus" flags (both default to true) and applies them through setMusic and
 * setSFX. Those two mute or unmute the group, set the static flag, store the choice and show or
 * hide the "disabled" indicators. Each play method checks the group's muted state first, so a
 * muted sound is skipped rather than played silently. Gameplay events trigger power-up sounds and
 * swap the music when the environment changes, and currentBGM records whether a track was started.
 */
using UnityEngine;
using DarkTonic.MasterAudio;
using PelraNex.Utils;

public class AudioManager : MonoBehaviour
{
	/// <summary>
	/// These are written here by setSFX and setMusic and mirror the last value applied to each
	/// group.
	/// </summary>
	public static bool isSfxActive = true;
	public static bool isBgmActive = true;

	/// <summary>
	/// A null value means no track has been started for the current environment, either because
	/// music was muted or because an environment change stopped it.
	/// </summary>
	private PlaySoundResult currentBGM;

	/// <summary>
	/// Each channel has an NGUI indicator and a Unity UI indicator, and both are shown while that
	/// channel is off.
	/// </summary>
	public GameObject SFXDisabledObj;
	public GameObject BGMDisabledObj;
	public GameObject SFXDisabledUnityUI;
	public GameObject BGMDisabledUnityUI;

	private TouchTankPreferences touchtankPreferences;

	/// <summary>
	/// Start this instance. Start() is called after Awake()
	/// </summary>
	void Start ()
	{
		// This must be assigned before setMusic and setSFX run, because both store the choice
		// through it.
		touchtankPreferences = Singleton<TouchTankPreferences>.instance;

		setMusic(touchtankPreferences.GetData<bool>("bgmStatus", true));
		setSFX(touchtankPreferences.GetData<bool>("sfxStatus", true));

		//show the disabled indicators
		NGUITools.SetActive(SFXDisabledObj, !isSfxActive);
		NGUITools.SetActive(BGMDisabledObj, !isBgmActive);
	}

	#region GameplayEventsManager
	/// <summary>
	/// Subscribing here and unsubscribing in OnDisable keeps the static events from calling a
	/// disabled or destroyed manager.
	/// </summary>
	void OnEnable()
	{
		GameplayEventsManager.OnEnvironmentChangeEvent += GameplayEventsManager_OnEnvironmentChangeEvent;
		GameplayEventsManager.OnPlayerGetPowerUpEvent += GameplayEventsManager_OnPlayerGetPowerUpEvent;
		GameplayEventsManager.OnPowerUpSpawnedEvent += GameplayEventsManager_OnPowerUpSpawnedEvent;
	}

	void OnDisable()
	{
		GameplayEventsManager.OnEnvironmentChangeEvent -= GameplayEventsManager_OnEnvironmentChangeEvent;
		GameplayEventsManager.OnPlayerGetPowerUpEvent -= GameplayEventsManager_OnPlayerGetPowerUpEvent;
		GameplayEventsManager.OnPowerUpSpawnedEvent -= GameplayEventsManager_OnPowerUpSpawnedEvent;
	}

	void GameplayEventsManager_OnPowerUpSpawnedEvent()
	{
		// This is the only handler that checks for a MasterAudio instance before playing.
		if (MasterAudio.Instance)
		{
			PlaySFX(AudioName.Spawn_PowerUp);
		}
	}

	void GameplayEventsManager_OnPlayerGetPowerUpEvent(PowerUpType type)
	{
		// Shotgun and Spread share one pickup sound, and any other power-up type plays nothing
		// here.
		if (type == PowerUpType.Coin)
		{
			PlaySFX(AudioName.SFX_Coin);
		}
		else if (type == PowerUpType.Shotgun || type == PowerUpType.Spread)
		{
			PlaySFX(AudioName.PickUp_PowerUp);
		}
	}

	void GameplayEventsManager_OnEnvironmentChangeEvent(EnvironmentName name)
	{
		//stop the bgm
		MasterAudio.StopAllOfSound(GameData.stringAudioTypeFromEnum[(int)AudioType.BGM]);
		// Clearing this makes ToggleMusic restart the new environment's track if PlayBGM below is
		// skipped because music is muted.
		currentBGM = null;

		//play the bgm
		PlayBGM(name + GameData.stringAudioTypeFromEnum[(int)AudioType.BGM]);
	}
	#endregion

	/// <summary>
	/// Returns null when the SFX group is muted, and StopSFX accepts that null. It is static so it
	/// can be called without a reference to the manager.
	/// </summary>
	public static PlaySoundResult PlaySFX(AudioName audioName)
	{
		if (MasterAudio.GrabGroup(GameData.stringAudioTypeFromEnum[(int)AudioType.SFX]).isMuted)
		{
			return null;
		}

		return MasterAudio.PlaySound(GameData.stringAudioTypeFromEnum[(int)AudioType.SFX], 1, 1, 0f, GameData.audioNameAsString[audioName]);
	}

	/// <summary>
	/// Unlike PlaySFX, this keeps no result, so a sound started here cannot be stopped through
	/// StopSFX.
	/// </summary>
	public void PlayButtonSFX(AudioName audioName)
	{
		if (MasterAudio.GrabGroup(GameData.stringAudioTypeFromEnum[(int)AudioType.SFX]).isMuted)
		{
			return;
		}
		MasterAudio.PlaySoundAndForget(GameData.stringAudioTypeFromEnum[(int)AudioType.SFX], 1, 1, 0f, GameData.audioNameAsString[audioName]);
	}

	public static void StopSFX(PlaySoundResult targetAudio)
	{
		// While the group is muted this returns without stopping anything, and it ignores a null
		// result or a result with no acting variation.
		if (MasterAudio.GrabGroup(GameData.stringAudioTypeFromEnum[(int)AudioType.SFX]).isMuted)
		{
			return;
		}

		if (targetAudio != null && targetAudio.ActingVariation != null)
		{
			targetAudio.ActingVariation.Stop();
		}
	}

	public static void StopAllSFX()
	{
		// This stops the whole SFX group whether or not it is muted.
		MasterAudio.StopAllOfSound(GameData.stringAudioTypeFromEnum[(int)AudioType.SFX]);
	}

	public void ToggleSFX()
	{
		// The group's muted state decides the toggle, not isSfxActive.
		if (MasterAudio.GrabGroup(GameData.stringAudioTypeFromEnum[(int)AudioType.SFX]).isMuted)
		{
			setSFX(true);
		}
		else
		{
			setSFX(false);
		}
	}

	/// <summary>
	/// This takes the raw variation name rather than an AudioName, because environment tracks are
	/// built from the environment name.
	/// </summary>
	public void PlayBGM(string audioName)
	{
		if (MasterAudio.GrabGroup(GameData.stringAudioTypeFromEnum[(int)AudioType.BGM]).isMuted)
		{
			return;
		}

		// The result is kept so ToggleMusic can tell whether the current environment's music has
		// been started.
		currentBGM = MasterAudio.PlaySound(GameData.stringAudioTypeFromEnum[(int)AudioType.BGM], 1, 1, 0f, audioName);
	}

	public void ToggleMusic()
	{
		if (MasterAudio.GrabGroup(GameData.stringAudioTypeFromEnum[(int)AudioType.BGM]).isMuted)
		{
			setMusic(true);

			// Music skipped while muted (or stopped by an environment change) leaves currentBGM
			// null, so turning music on starts the current environment track.
			if (currentBGM == null)
			{
				PlayBGM(GameData.currentEnvironment + GameData.stringAudioTypeFromEnum[(int)AudioType.BGM]);
			}
		}
		else
		{
			setMusic(false);
		}
	}

	/// <summary>
	/// The choice is stored under "bgmStatus", the same key that Start reads back.
	/// </summary>
	private void setMusic(bool isActive)
	{
		if (isActive)
		{
			MasterAudio.UnmuteGroup(GameData.stringAudioTypeFromEnum[(int)AudioType.BGM]);
		}
		else
		{
			MasterAudio.MuteGroup(GameData.stringAudioTypeFromEnum[(int)AudioType.BGM]);
		}

		isBgmActive = isActive;
		touchtankPreferences.AddData<bool>("bgmStatus", isBgmActive);
		NGUITools.SetActive(BGMDisabledObj, !isBgmActive);
		BGMDisabledUnityUI.SetActive(!isBgmActive);
	}

	/// <summary>
	/// This mirrors setMusic for the SFX group and stores its choice under "sfxStatus".
	/// </summary>
	private void setSFX(bool isActive)
	{
		if (isActive)
		{
			MasterAudio.UnmuteGroup(GameData.stringAudioTypeFromEnum[(int)AudioType.SFX]);
		}
		else
		{
			MasterAudio.MuteGroup(GameData.stringAudioTypeFromEnum[(int)AudioType.SFX]);
		}

		isSfxActive = isActive;
		touchtankPreferences.AddData<bool>("sfxStatus", isSfxActive);
		NGUITools.SetActive(SFXDisabledObj, !isSfxActive);
		SFXDisabledUnityUI.SetActive(!isSfxActive);
	}
}
