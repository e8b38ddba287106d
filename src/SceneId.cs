// Values are build indices: the OnLevelWasLoaded handlers test 3 (achievements, GameScene) and 4 (StateManager, GachaScene). The code names no scene for 2.
public enum SceneId
{
    PreSplashScene = 0,
    SplashScene = 1,
    GameScene = 3,
    GachaScene = 4
}
