/*
 * When the environment changes, stores its name in GameData and in a static field. It then loads
 * the prefab named after the environment and copies that prefab's StageAssetsManager sprites onto
 * the background, foreground and three single renderers. It also publishes the checkpoint sprite
 * statically for SpriteChanger to read.
 */
using UnityEngine;

public class EnvironmentChangeManager : MonoBehaviour {

    public SpriteRenderer[] BackgroundSpriteLayer0;
    public SpriteRenderer[] BackgroundSpriteLayer1;
    public SpriteRenderer[] ForegroundSpriteLayer0;
	
	public SpriteRenderer Random0;
	public SpriteRenderer Random1;
	public SpriteRenderer Random2;
	
	public static Sprite CheckpointSprite;
    static string envName;

    void OnEnable()
    {
        GameplayEventsManager.OnEnvironmentChangeEvent += GameplayEventsManager_OnEnvironmentChangeEvent;
    }

    void OnDisable()
    {
        GameplayEventsManager.OnEnvironmentChangeEvent -= GameplayEventsManager_OnEnvironmentChangeEvent;
    }
    
    void GameplayEventsManager_OnEnvironmentChangeEvent(EnvironmentName name)
    {
        envName = name.ToString();
        GameData.currentEnvironment = name;
        ChangeSpriteBasedFromEnvironment(envName);
    }    

    void ChangeSpriteBasedFromEnvironment(string environmentName)
    {
        // Resources.Load returns null when nothing is at the path, and then the GetComponent call
        // in the overload below fails.
        GameObject stageAtlasObj = Resources.Load<GameObject>(GamePath.EnvironmentPath+environmentName);
        ChangeSpriteBasedFromEnvironment(stageAtlasObj);
    }

    void ChangeSpriteBasedFromEnvironment(GameObject stageAtlasObj)
    {
		// Fixed layout: 0 is background layer 0, 1 is background layer 1, 2 is the checkpoint, 3
		// is the foreground, and 4 to 6 are Random0 to Random2. The collection needs at least
		// seven entries.
		Sprite[] stageSprites	= stageAtlasObj.GetComponent<StageAssetsManager>().StageSpriteCollection;
        for (int i = 0; i < BackgroundSpriteLayer0.Length; i++)
        {
            BackgroundSpriteLayer0[i].sprite = stageSprites[0];
        }

        for (int i = 0; i < BackgroundSpriteLayer1.Length; i++)
        {
            BackgroundSpriteLayer1[i].sprite = stageSprites[1];
        }

		CheckpointSprite = stageSprites[2];


        for (int i = 0; i < ForegroundSpriteLayer0.Length; i++)
        {
            ForegroundSpriteLayer0[i].sprite = stageSprites[3];
        }
		Random0.sprite = stageSprites[4];
		Random1.sprite = stageSprites[5];
		Random2.sprite = stageSprites[6];
    }
}
