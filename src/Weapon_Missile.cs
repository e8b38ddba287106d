/*
 * Aims the muzzle at the player with a random spread, then spawns a pooled missile and pushes it
 * along its own up axis with a force of ForcePower.
 */
using UnityEngine;
using DarkTonic.CoreGameKit;

public class Weapon_Missile : MonoBehaviour {

    public Transform muzzleTransform;
    public Transform bullet;
    public float ForcePower;
    public float Deviation;
	
    public void ShootWeapon()
    {
        // The angle from MathCalculation.getAngle2D is shifted by -90 degrees and jittered by up
        // to plus or minus Deviation. The missile takes this rotation when it spawns below.
        muzzleTransform.rotation = Quaternion.Euler(0,0,MathCalculation.getAngle2D(GameController.player, muzzleTransform)-90+Random.Range(-Deviation,Deviation));

        Transform currentBullet = PoolBoss.SpawnInPool(bullet, muzzleTransform.position, muzzleTransform.rotation);        

        currentBullet.GetComponent<Rigidbody2D>().AddForce(currentBullet.up * ForcePower);

    }
}
