/*
 * Drives a pooled projectile. It faces its velocity and flags itself a long shot after two seconds
 * alive. On any collision it spawns an explosion effect, reports the hit through
 * GameplayEventsManager and despawns into the PoolBoss pool. A report carries a score only when a
 * player bullet hits one of the enemy tags checked in OnCollisionEnter2D. The Nuclear power-up and
 * the player's Revive state also clear every enabled bullet, through handlers subscribed in
 * OnEnable. Subclasses override Awake, OnEnable, OnDisable and Update and call the base versions.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DarkTonic.CoreGameKit;

public class Bullet : MonoBehaviour
{
    protected Rigidbody2D thisRigidbody;
    protected GameObject thisGameObject;    
    
    /// <summary>
    /// These are static, so every Bullet instance shares one pair of effects, and each instance's
    /// Start reloads them from Resources.
    /// </summary>
    protected static Transform GroundExplosion;    
    protected static Transform ObjectExplosion;
    protected Transform thisTransform;
    /// <summary>
    /// Reset to false on every enable, because pooled bullets are reused. It turns true two seconds
    /// later and is passed with every collision report.
    /// </summary>
    public bool IsLongShot { get; private set; }

    public BulletType ThisBulletType;

    public virtual void Awake()
    {
        thisRigidbody = GetComponent<Rigidbody2D>();   
        thisTransform = transform;
        thisGameObject = this.gameObject;
        
    }
    
    protected virtual void Start()
    {    
        GroundExplosion = Resources.Load<Transform>(GamePath.FxPath + "FX_GroundExplosion");
        ObjectExplosion = Resources.Load<Transform>(GamePath.FxPath + "FX_BulletExplosion");
    }

    public virtual void OnEnable()
    {
        IsLongShot = false;
        StartCoroutine(BulletTime());
        GameplayEventsManager.OnPowerUpUsedEvent += HandleOnPowerUpUsedEvent;
        GameplayEventsManager.OnPlayerChangeStateEvent += HandleOnPlayerChangeStateEvent;
    }

    public virtual void OnDisable()
    {
        StopCoroutine(BulletTime());
        GameplayEventsManager.OnPowerUpUsedEvent -= HandleOnPowerUpUsedEvent;
        GameplayEventsManager.OnPlayerChangeStateEvent -= HandleOnPlayerChangeStateEvent;
    }
    
    IEnumerator BulletTime()
    {
        yield return new WaitForSeconds(2);
        IsLongShot = true;
    }

    void HandleOnPowerUpUsedEvent(PowerUpType powerUpType)
    {
        if(powerUpType == PowerUpType.Nuclear)
        {
            if(thisGameObject.CompareTag(GameplayTag.EnemyBullet))
            {
                // An enemy bullet cleared by Nuclear is reported as if a player bullet had hit it,
                // with long shot false and the enemy-bullet score. Player bullets are cleared
                // without any report.
                GameplayEventsManager.BulletCollideWith(GameplayTag.PlayerBullet, false, thisTransform, GameData.Enemy_Bullet_Score);      
            }            
            PoolBoss.SpawnInPool(ObjectExplosion, thisTransform.position, Quaternion.identity);
            DestroyThisObject();
        } 
    }

    void HandleOnPlayerChangeStateEvent(PlayerState state)
    {
        if(state == PlayerState.Revive)
        {
            PoolBoss.SpawnInPool(ObjectExplosion, thisTransform.position, Quaternion.identity);
            DestroyThisObject();
        }
    }
    
    public virtual void Update()
    {
        // Missiles keep whatever rotation they already have. Every other type points its forward
        // axis along its 2D velocity each frame.
        if (ThisBulletType != BulletType.Missile)
        {
            thisTransform.rotation = Quaternion.LookRotation(thisRigidbody.velocity);
        }
    }

    void OnCollisionEnter2D(Collision2D col)
    {
        GameObject collisionObject = col.gameObject;

        if(collisionObject.CompareTag(GameplayTag.Terrain))
        {
            // The ground effect is placed at the first contact point. Non-terrain hits use the
            // bullet's own position instead.
            PoolBoss.SpawnInPool(GroundExplosion, col.contacts[0].point, Quaternion.identity); 

            if(thisGameObject.CompareTag(GameplayTag.PlayerBullet))
            {
                // Player bullets report terrain hits without a score. Enemy bullets that hit
                // terrain send no report.
                GameplayEventsManager.BulletCollideWith(collisionObject.tag, IsLongShot, thisTransform);
            }
        }
        else
        {
            PoolBoss.SpawnInPool(ObjectExplosion, thisTransform.position, Quaternion.identity);  

            // Each enemy tag maps to its own GameData score. A player bullet that hits any other
            // tag still explodes but sends no report.
            if(thisGameObject.CompareTag(GameplayTag.PlayerBullet))
            {
                if(collisionObject.CompareTag(GameplayTag.EnemyBullet))
                {
                    GameplayEventsManager.BulletCollideWith(collisionObject.tag, IsLongShot, thisTransform, GameData.Enemy_Bullet_Score);
                }
                else if(collisionObject.CompareTag(GameplayTag.EnemyWeak))
                {
                    GameplayEventsManager.BulletCollideWith(collisionObject.tag, IsLongShot, thisTransform, GameData.Enemy_Weak_Score);
                }
                else if(collisionObject.CompareTag(GameplayTag.EnemyStrong))
                {
                    GameplayEventsManager.BulletCollideWith(collisionObject.tag, IsLongShot, thisTransform, GameData.Enemy_Strong_Score);
                }
                else if(collisionObject.CompareTag(GameplayTag.EnemyJet))
                {
                    GameplayEventsManager.BulletCollideWith(collisionObject.tag, IsLongShot, thisTransform, GameData.Enemy_Jet_Score);
                }
                else if(collisionObject.CompareTag(GameplayTag.EnemyHeli))
                {
                    GameplayEventsManager.BulletCollideWith(collisionObject.tag, IsLongShot, thisTransform, GameData.Enemy_Heli_Score);
                }
                else if(collisionObject.CompareTag(GameplayTag.EnemyTurret))
                {
                    GameplayEventsManager.BulletCollideWith(collisionObject.tag, IsLongShot, thisTransform, GameData.Enemy_Turret_Score);
                }
                else if(collisionObject.CompareTag(GameplayTag.EnemyMine))
                {
                    GameplayEventsManager.BulletCollideWith(collisionObject.tag, IsLongShot, thisTransform, GameData.Enemy_Mine_Score);
                }
            }   
            else
            {
                // Non-player bullets report whatever tag they hit, without a score.
                GameplayEventsManager.BulletCollideWith(collisionObject.tag, IsLongShot, thisTransform);
            }       
        }
        // Every collision ends the bullet, whatever it hit.
        DestroyThisObject();
    }

    public void DestroyThisObject()
    {
        // Plays the collision sound and returns the transform to the pool. The collision, Nuclear
        // and Revive paths all end here, and Explosion calls it for enemy bullets.
        AudioManager.PlaySFX(AudioName.Explosion_Collision);
        PoolBoss.Despawn(thisTransform);
    }
}
