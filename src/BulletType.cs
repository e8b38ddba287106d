// Normal is 0 so that shells not marked as missiles turn to face their velocity.
public enum BulletType
{
    Normal,
    Missile
}
