/*
 * Reports and toggles whether background music and sound effects are on, reading the static flags
 * of AudioManager. MyAudio is a separate holder that pairs one audio type with an on/off flag.
 */
using UnityEngine;

[System.Serializable]
public class MyAudio
{
    private bool isActive;
    private AudioType audioType;

    public MyAudio(bool isActive, AudioType audioType)
    {
        this.isActive = isActive;
        this.audioType = audioType;
    }

    public bool IsActive
    {
        get { return this.isActive; }
    }

    public AudioType getAudioType
    {
        get { return this.audioType; }
    }

    /// <summary>
    /// Flips the flag and returns the new value.
    /// </summary>
    public bool ChangeState()
    {
        if (this.isActive)
            this.isActive = false;
        else
            this.isActive = true;

        return this.isActive;
    }
}

public abstract class BaseAudio : MonoBehaviour
{
    public static bool IsAudioActive(AudioType audioType)
    {
        return getAudio(audioType);
    }

    /// <summary>
    /// Any type other than BGM is treated as SFX. Exceptions from finding or toggling the
    /// AudioManager are swallowed. So with no AudioManager in the scene, the returned flag is just
    /// the unchanged current state.
    /// </summary>
    public static bool ChangeAudioState(AudioType audioType)
    {
        if (audioType == AudioType.BGM)
        {
            try
            {
                FindObjectOfType<AudioManager>().ToggleMusic();
            }
            catch (System.Exception)
            { }
            return AudioManager.isBgmActive;
        }
        else
        {
            try
            {

                FindObjectOfType<AudioManager>().ToggleSFX();
            }
            catch (System.Exception)
            { }
            return AudioManager.isSfxActive;
        }
    }

    private static bool getAudio(AudioType audioType)
    {
        if (audioType == AudioType.BGM)
            return AudioManager.isBgmActive;
        else
            return AudioManager.isSfxActive;
    }
}
