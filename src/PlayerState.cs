/// <summary>
/// Five player phases: moving, aiming, shooting, death and revival.
/// </summary>
public enum PlayerState
{
    Move,
    Aim,
    Shoot,
    Dead,
    Revive
}
