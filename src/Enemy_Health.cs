/*
 * Extends Health for enemies. Damage comes from player contact, player bullets, Nuclear within a
 * radius of the player, and explosions through GetDamageFromNonBullet. Destruction always returns
 * the enemy to the pool and raises EnemyDestroyed. The player's Revive clears every enabled enemy.
 */
using UnityEngine;
using DarkTonic.CoreGameKit;

public class Enemy_Health : Health
{
    public EnemyType enemyType;

    protected override void Awake() 
    {
        base.Awake();
    }

    public override void OnEnable()
    {
        base.OnEnable();
        GameplayEventsManager.OnPowerUpUsedEvent += HandleOnPowerUpUsedEvent;
        GameplayEventsManager.OnPlayerChangeStateEvent += HandleOnPlayerChangeStateEvent;
    }

    void OnDisable()
    {
        GameplayEventsManager.OnPowerUpUsedEvent -= HandleOnPowerUpUsedEvent;
        GameplayEventsManager.OnPlayerChangeStateEvent -= HandleOnPlayerChangeStateEvent;
    }

    void HandleOnPowerUpUsedEvent(PowerUpType powerUpType)
    {
        if(powerUpType == PowerUpType.Nuclear)
        {   
            // Enemies within 29 units of the player, measured from their root, take 99 damage. An
            // enemy 30 units away is untouched.
            float radius = 29f; 
            float distance = Vector2.Distance(rootTransform.position, GameController.player.position);
            if(distance <= radius)
            {
                GetDamageFromNonBullet(99);
            }
        }    
    }

    public void GetDamageFromNonBullet(int Damage)
    {  
        // The score report is sent under the EnemyWeak tag for every enemy type. It is sent before
        // damage is applied, so it goes out even when the enemy survives.
        GameplayEventsManager.BulletCollideWith(GameplayTag.EnemyWeak , false, rootTransform, GameController.GetEnemyScore(enemyType));   
        AddDamage(Damage);
    }

    void HandleOnPlayerChangeStateEvent(PlayerState state)
    {
        if(state == PlayerState.Revive)
        {
            DestroyThisObject(rootTransform);
        }
    }
    
    public void OnCollisionEnter2D(Collision2D col)
    {
        GameObject collisionObject = col.gameObject;
        
        if(collisionObject.CompareTag(GameplayTag.Player))
        {
            AddDamage(GameData.PlayerHitDamage);
        }
        else if(collisionObject.CompareTag(GameplayTag.PlayerBullet))
        {
            AddDamage(GameData.BasicBulletHitDamage);
        }
    }    

    #region Destroy Overrider

    /// <summary>
    /// Unlike Health, this always despawns into the pool with no Destroy fallback. It raises
    /// EnemyDestroyed with the root before despawning.
    /// </summary>
    public override void DestroyThisObject(Transform objectTransform)
    {        
        PoolBoss.SpawnInPool(thisCharacterExplosion, objectTransform.position, objectTransform.rotation); 
        GameplayEventsManager.EnemyDestroyed(rootTransform); 
        PoolBoss.Despawn(objectTransform);
    }

    #endregion
}
