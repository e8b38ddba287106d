/*
 * Tracks a character's health, refilled to maxHealth on every enable, and destroys the root object
 * once a hit reaches the remaining amount.
 */
using UnityEngine;
using DarkTonic.CoreGameKit;

public class Health : MonoBehaviour
{
    public float maxHealth;
    protected float characterHealth;    
    protected Transform rootTransform;
    public Transform thisCharacterExplosion;

    protected virtual void Awake() 
    {
        rootTransform = transform.root;
    }

    public virtual void OnEnable()
    {
        characterHealth = maxHealth;
    }

    public float _currentHealth
    {
        get{    return characterHealth; }
    }

    public virtual void AddDamage(float damage)
    {
        // A hit equal to the remaining health is lethal. With 10 left, a hit of 10 destroys the
        // object and a hit of 4 leaves 6. Health is not reduced on the lethal hit.
        if (_currentHealth <= damage) 
        {            
            DestroyThisObject(rootTransform);
        } 
        else 
        {
            characterHealth -= damage;
        }
    }


    public virtual void DestroyThisObject(Transform objectTransform)
    {       
	    PoolBoss.SpawnInPool(thisCharacterExplosion, objectTransform.position,objectTransform.rotation); 
        // Pooled objects go back to PoolBoss, and all others are destroyed outright.
        if(PoolBoss.PrefabIsInPool(objectTransform))
        {
            PoolBoss.Despawn(objectTransform);
        }else
        {
            Destroy(objectTransform.gameObject);
        }
    }
}
