/*
 * Toggle for one audio type: on start and on each click it reads or flips that type's state
 * through BaseAudio and updates the icon.
 */
using UnityEngine;
using UnityEngine.UI;

public class SoundObj : BaseAudio
{
    [SerializeField]
    private AudioType audioType;
    [SerializeField]
    private Sprite onSprite;
    [SerializeField]
    private Sprite offSprite;
    
    [SerializeField]
    private Image imageSprite;
    
    void Start()
    {
        refreshObj(IsAudioActive(audioType));
    }

    void refreshObj(bool isAudioActive)
    {
        if (isAudioActive)
        {
            imageSprite.sprite = onSprite;
        }
        else
        {
            imageSprite.sprite = offSprite;
        }
        
        // The image object is visible only while audio is off.
        imageSprite.gameObject.SetActive(!isAudioActive);
    }

    
    public void OnChangeSoundClick()
    {
        refreshObj(ChangeAudioState(audioType));
    }
}
