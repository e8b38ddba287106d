/*
 * Keeps the enemy sprites for the current environment in static arrays, so any enemy can look them
 * up by type. On an environment change it loads every sprite under that environment's enemy path
 * and splits them into groups by fixed index. When the game enters Play, all groups are set back
 * to null. getSprite and getBulletSprite return whatever the last load left, so they return null
 * after a Play reset until the next environment change.
 */
using UnityEngine;

public class EnemySpriteChangeManager : MonoBehaviour {

    /// <summary>
    /// Static, so the sprites are shared by every instance and reached through the static getters.
    /// </summary>
    private static Sprite[] WeakEnemySprite;
    private static Sprite[] StrongEnemySprite;
    private static Sprite[] HeliEnemySprite;
    private static Sprite[] JetEnemySprite;
    private static Sprite[] TurretEnemySprite;
    private static Sprite[] MineEnemySprite;
    public static Sprite EnemyBulletSprite;

    Sprite[] EnemyAtlas;
    
    void OnEnable(){
        GameplayEventsManager.OnEnvironmentChangeEvent += GameplayEventsManager_OnEnvironmentChangeEvent;
        GameplayEventsManager.OnGameStateChangeEvent += HandleOnGameStateChange;
    }

    void OnDisable(){
        GameplayEventsManager.OnEnvironmentChangeEvent -= GameplayEventsManager_OnEnvironmentChangeEvent;
        GameplayEventsManager.OnGameStateChangeEvent -= HandleOnGameStateChange;
    }

    void HandleOnGameStateChange (GameplayState state)
    {
        if (state == GameplayState.Play) {
            WeakEnemySprite 	= null;
            StrongEnemySprite 	= null;
            HeliEnemySprite 	= null;
            JetEnemySprite 		= null;
            TurretEnemySprite 	= null;
            MineEnemySprite 	= null;
            EnemyBulletSprite 	= null;
        }
    }
    
    void GameplayEventsManager_OnEnvironmentChangeEvent(EnvironmentName envName)
    {       
        GetAllEnemySprite(envName.ToString());
    }

    void GetAllEnemySprite(string environmentName)
    {
        // The slicing below needs at least 13 sprites (indices 0 to 12), in the order LoadAll
        // returns them. With fewer, it throws an index error.
        Sprite[] spriteArr = Resources.LoadAll<Sprite>(GamePath.EnemyPath+"Enemy_"+environmentName);

        // Layout: 0 to 2 are weak, 3 to 6 are strong, 7 and 8 are heli, 9 is mine, 10 is jet, 11
        // is turret and 12 is the enemy bullet.
        WeakEnemySprite     = new Sprite[3] {spriteArr[0],spriteArr[1],spriteArr[2]};
        StrongEnemySprite     = new Sprite[4] { spriteArr[3], spriteArr[4],spriteArr[5],spriteArr[6] };
        HeliEnemySprite     = new Sprite[2] { spriteArr[7], spriteArr[8] };
        JetEnemySprite          = new Sprite[1] { spriteArr[10] };
        TurretEnemySprite          = new Sprite[1] { spriteArr[11] };
        MineEnemySprite     = new Sprite[1] { spriteArr[9] };
        EnemyBulletSprite = spriteArr[12] ;
    }

    public static Sprite getBulletSprite()
    {
        return EnemyBulletSprite;
    }

    public static Sprite[] getSprite(EnemyType type){
        Sprite[] spriteArr;
            switch (type) {
            case EnemyType.Weak:
                spriteArr = WeakEnemySprite;    
                break;
            case EnemyType.Strong:
                spriteArr = StrongEnemySprite;
                break;
            case EnemyType.Heli:
                spriteArr = HeliEnemySprite;
                break;
            case EnemyType.Jet:
                spriteArr = JetEnemySprite;
                break;
            case EnemyType.Mine:
                spriteArr = MineEnemySprite;
                break;
            case EnemyType.Turret:
                spriteArr = TurretEnemySprite;
                break;
            // Any type not listed above falls back to the weak sprites.
            default:
                spriteArr = WeakEnemySprite;
                break;
            }
        return spriteArr;
    }
}
