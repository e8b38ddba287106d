/*
 * Swaps the Weapon's bullet prefab when a power-up is used. The original bullet comes back after
 * half a second, or at once when the player dies. Awake overwrites NormalBullet with the weapon's
 * configured bullet, so that is the one restored. Power-up types other than Spread and Shotgun set
 * the normal bullet.
 */
using UnityEngine;
using System.Collections;

public class Weapon_ChangeBullet : MonoBehaviour {

    public Transform NormalBullet;
    public Transform SpreadBullet;
    public Transform ShotgunBullet;

    Weapon thisWeapon;

	// Use this for initialization
	void Awake () {
        thisWeapon = GetComponent<Weapon>();
        // Any NormalBullet set in the Inspector is replaced here by the weapon's own bullet.
        NormalBullet = thisWeapon.bullet;
	}

    public void OnEnable()
    {
        GameplayEventsManager.OnPowerUpUsedEvent += HandleOnPowerUpUsedEvent;
        GameplayEventsManager.OnPlayerChangeStateEvent += HandleOnPlayerChangeState;
    }

    public void OnDisable()
    {
        GameplayEventsManager.OnPowerUpUsedEvent -= HandleOnPowerUpUsedEvent;
        GameplayEventsManager.OnPlayerChangeStateEvent -= HandleOnPlayerChangeState;
    }
	
    void HandleOnPowerUpUsedEvent (PowerUpType powerUpType)
    {
        switch (powerUpType) {
            case PowerUpType.Spread:
                thisWeapon.bullet = SpreadBullet;
                break;
            case PowerUpType.Shotgun:
                thisWeapon.bullet = ShotgunBullet;
                break;
            default:
                thisWeapon.bullet = NormalBullet;
                break;
        }
        // A later power-up stops the pending restore and starts its own.
        StopAllCoroutines();
        StartCoroutine(setBackToDefault());
    }

    void HandleOnPlayerChangeState(PlayerState state)
    {
        if (state == PlayerState.Dead) {
            thisWeapon.bullet = NormalBullet;
        }
    }

    System.Collections.IEnumerator setBackToDefault()
    {
        // A power-up bullet lasts only 0.5 seconds after the event.
        yield return new WaitForSeconds(0.5f);
        thisWeapon.bullet = NormalBullet;
    }
}
