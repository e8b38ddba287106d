/*
 * Each time the object is enabled, it damages enemies and clears enemy bullets inside a circle.
 */
using UnityEngine;

public class Explosion : MonoBehaviour
{
    public int ExplosionPower;
    public float Radius;
    public LayerMask targetLayer;
    
    void OnEnable()
    {
        Explode();
    }

    void Explode()
    {
        // Only colliders on targetLayer within Radius of this position are considered.
        Collider2D[] col = Physics2D.OverlapCircleAll(transform.position, Radius, targetLayer);
        for(int i=0; i<col.Length; i++)
        {
            string tag = col [i].gameObject.tag;
            if(tag == GameplayTag.EnemyWeak || tag == GameplayTag.EnemyStrong || tag == GameplayTag.EnemyJet || tag == GameplayTag.EnemyHeli || tag == GameplayTag.EnemyTurret || tag == GameplayTag.EnemyMine)
            {
                // Objects with an enemy tag must carry Enemy_Health on the collider's object.
                // Enemy bullets must carry a Bullet component there.
                col[i].GetComponent<Enemy_Health>().GetDamageFromNonBullet(ExplosionPower);
            }
            else if(col[i].gameObject.CompareTag(GameplayTag.EnemyBullet))
            {
                col[i].GetComponent<Bullet>().DestroyThisObject();
            }
        }
    }
}
