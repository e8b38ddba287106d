/*
 * Extends Bullet with a projectile that splits once it starts falling. It fires spreadAmount
 * pooled bullets from its child transforms and then despawns itself.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DarkTonic.CoreGameKit;
public class Bullet_Spread : Bullet
{
	public int spreadAmount;		
    public Transform spreadBullet;    
    
    /// <summary>
    /// Re-armed on each enable so that a reused pooled instance can split again.
    /// </summary>
    bool canSpread;

	Collider2D thisBulletCollider;

	public Transform[] childTransform;


    public override void Awake()
    {
        base.Awake();
        thisBulletCollider = GetComponent<Collider2D>();
    }

    public override void OnEnable()
    {
        canSpread = true;
        thisBulletCollider.enabled = true;
        base.OnEnable();
    }

    public override void OnDisable()
    {
        base.OnDisable();
    }

    public override void Update()
    {
        base.Update();    

        // A downward velocity marks the top of the arc. canSpread is cleared before the coroutine
        // starts, so the split happens only once per enable.
        if(thisRigidbody.velocity.y < 0 && canSpread)
        {
            canSpread = false;            
            StartCoroutine(Spreading());
        }
    }

    IEnumerator Spreading()
    {        
        // With the collider off, the bullet cannot collide during the frame it waits before
        // despawning.
        thisBulletCollider.enabled = false;
        PoolBoss.SpawnInPool(ObjectExplosion, thisTransform.position, Quaternion.identity);  

        // spreadAmount must not exceed the length of childTransform.
        for(int i = 0; i < spreadAmount; i++)
        {
            Transform newSpreadBullet = PoolBoss.SpawnInPool(spreadBullet, childTransform[i].position, childTransform[i].rotation);
            // Each new bullet flies along its own forward axis at the parent's speed. For example,
            // speed 10 and forward (0.6, 0.8, 0) give velocity (6, 8).
            newSpreadBullet.GetComponent<Rigidbody2D>().velocity = newSpreadBullet.forward * thisRigidbody.velocity.magnitude;
        }        
        
        yield return new WaitForEndOfFrame();

        DestroyThisObject();
    }

}
