/*
 * Fires one pooled bullet from the muzzle with an impulse along the bullet's right axis, then
 * plays the particle and the shoot sound. The impulse strength comes from the barrel angle:
 * getAnglePower multiplies the tilt in radians by ForcePower, and ShootWeapon clamps the result
 * between 5 and ForcePower. Awake caches this transform and its parent.
 */
using UnityEngine;
using DarkTonic.CoreGameKit;

public class Weapon : MonoBehaviour {

    private Transform thisTransform;
    public Transform muzzleTransform;
    public Transform bullet;
    public float ForcePower;

    Transform parentTransform;

    public ParticleSystem weaponParticle;

	// Use this for initialization
	void Awake () {
        thisTransform = transform;
        parentTransform = transform.parent;
	}

    public void ShootWeapon()
    {
        Transform currentBullet = PoolBoss.SpawnInPool(bullet, muzzleTransform.position, muzzleTransform.rotation);
        
        
        // Example with ForcePower 20: an angle of 0 gives 0, which is clamped up to 5. An angle of
        // 90 degrees gives about 31.4, which is clamped down to 20.
        float power = Mathf.Clamp(getAnglePower(), 5f, ForcePower);
        

        weaponParticle.Play();
        currentBullet.GetComponent<Rigidbody2D>().AddForce(currentBullet.right * power, ForceMode2D.Impulse);
        
        AudioManager.PlaySFX(AudioName.Shoot_Tank);
    }
	
    float getAnglePower()
    {   
        float angle;
        
        // When the parent's world z is past 180, the weapon's world z is used, and angles past 180
        // are folded back; for example, 350 becomes 10. Otherwise the local z is used as it is.
        if (parentTransform.eulerAngles.z > 180)
        {
            if (thisTransform.eulerAngles.z > 180)
            {
                angle = 360 - thisTransform.eulerAngles.z;
            }
            else
            {
                angle = thisTransform.eulerAngles.z;
            }
        }
        else
        {
            angle = thisTransform.localEulerAngles.z;
        }

        // The force is the angle in radians times ForcePower; 30 degrees with ForcePower 20 gives
        // about 10.5.
        return (Mathf.Deg2Rad * angle) * ForcePower;
    }


}
