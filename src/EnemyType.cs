/// <summary>
/// Six enemy kinds, numbered from Weak (0) to Turret (5).
/// </summary>
public enum EnemyType
{
    Weak,
    Strong,
    Jet,
    Heli,
    Mine,
    Turret
}
