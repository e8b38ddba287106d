/*
 * Runs a pooled shotgun projectile that collides, scores and reacts to Nuclear and Revive the way
 * Bullet does. It is a separate MonoBehaviour, not a subclass, so it is not a Bullet and shares
 * none of Bullet's static effects. It differs from Bullet in three ways. Its ground and object
 * effects both load the same shotgun explosion. It always turns to face its velocity, with no
 * bullet-type exception. Its OnDisable only unsubscribes the event handlers. Every collision
 * spawns an effect, may report a hit, and despawns the bullet into the PoolBoss pool.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DarkTonic.CoreGameKit;

public class Bullet_Shotgun : MonoBehaviour
{
    protected Rigidbody2D thisRigidbody;
    protected GameObject thisGameObject;    
    
    /// <summary>
    /// Static and shared by all Bullet_Shotgun instances, separately from Bullet's fields. Each
    /// Start loads the same asset into both of them.
    /// </summary>
    protected static Transform GroundExplosion;    
    protected static Transform ObjectExplosion;
    protected Transform thisTransform;
    /// <summary>
    /// Reset to false on each enable of a pooled instance and set to true two seconds later.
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
        GroundExplosion = Resources.Load<Transform>(GamePath.FxPath + "FX_ShotgunExplosion");
        ObjectExplosion = Resources.Load<Transform>(GamePath.FxPath + "FX_ShotgunExplosion");
    }
    
    public virtual void OnEnable()
    {
        IsLongShot = false;
        StartCoroutine(BulletTime());
        GameplayEventsManager.OnPowerUpUsedEvent += HandleOnPowerUpUsedEvent;
        GameplayEventsManager.OnPlayerChangeStateEvent += HandleOnPlayerChangeStateEvent;
    }

    public virtual void Update()
    {
        // There is no missile check here: every shotgun bullet points its forward axis along its
        // velocity each frame.
        thisTransform.rotation = Quaternion.LookRotation(thisRigidbody.velocity);        
    }

    public virtual void OnDisable()
    {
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
                // Under Nuclear, a shotgun bullet tagged as an enemy bullet is scored as a
                // player-bullet hit, with long shot false.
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
            // Revive clears the bullet with an effect but sends no report.
            PoolBoss.SpawnInPool(ObjectExplosion, thisTransform.position, Quaternion.identity);
            DestroyThisObject();
        }
    }
    
    void OnCollisionEnter2D(Collision2D col)
    {
        GameObject collisionObject = col.gameObject;

        if(collisionObject.CompareTag(GameplayTag.Terrain))
        {
            // A terrain hit places the effect at the first contact point, not at the bullet's
            // position.
            PoolBoss.SpawnInPool(GroundExplosion, col.contacts[0].point, Quaternion.identity); 

            if(thisGameObject.CompareTag(GameplayTag.PlayerBullet))
            {
                GameplayEventsManager.BulletCollideWith(collisionObject.tag, IsLongShot, thisTransform);
            }
        }
        else
        {
            PoolBoss.SpawnInPool(ObjectExplosion, thisTransform.position, Quaternion.identity);  

            if(thisGameObject.CompareTag(GameplayTag.PlayerBullet))
            {
                // A player shotgun bullet that hits a tag outside this list still explodes and
                // despawns, but sends no report.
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
                // Enemy-tagged shotgun bullets report the tag they hit, with no score.
                GameplayEventsManager.BulletCollideWith(collisionObject.tag, IsLongShot, thisTransform);
            }           
        }
        DestroyThisObject();
    }

    public void DestroyThisObject()
    {
        // Shared exit for collisions and both event handlers. It plays the collision sound, then
        // returns the transform to the pool.
        AudioManager.PlaySFX(AudioName.Explosion_Collision);
        PoolBoss.Despawn(thisTransform);

    }
}
