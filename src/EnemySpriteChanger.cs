/*
 * Reskins one enemy's renderers each time the environment changes, using the sprites
 * EnemySpriteChangeManager holds for its type. It subscribes in Awake and unsubscribes in
 * OnDestroy, so it keeps reacting while the object is disabled.
 */
using UnityEngine;

public class EnemySpriteChanger : MonoBehaviour {


    public EnemyType type;
    public SpriteRenderer[] BodySprite;
    // Use this for initialization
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
        Sprite[] sprites = EnemySpriteChangeManager.getSprite(type);
        // Example: a Strong enemy has four sprites. With five renderers, renderers 0 to 3 get
        // sprites 0 to 3, and renderer 4 gets sprite 3 again.
        for(int i=0; i < BodySprite.Length; i++){
            // A renderer past the end of the array reuses the last sprite.
            if(sprites.Length < i+1){
                 BodySprite[i].sprite = sprites[sprites.Length - 1];
            }else{
                BodySprite[i].sprite = sprites[i];
			}
        }
    }
}
