/// <summary>
/// Nine gameplay phases; Transition is 0, so it is the default.
/// </summary>
public enum GameplayState
{
    Transition,
    MainMenu,
    LoadOut,
    Play,
    Pause,
    Dead,
    End,
    GameOver,
    Tutorial
}
