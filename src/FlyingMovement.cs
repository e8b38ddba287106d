/*
 * Moves a flying enemy horizontally toward TargetX, a viewport x converted to world x, while
 * keeping its own y. It fires FlyingWeapon once when the player comes in range. With isLooping it
 * patrols between offsetX and 1 - offsetX, turning 180 degrees about y at each end. Nothing moves
 * or shoots outside the Play state.
 */
using System;
using UnityEngine;

public class FlyingMovement : MonoBehaviour {
    
    public float MaxMoveSpeed;

    private float moveTime;
    private Transform thisTransform;
    private bool canShoot = true;

    private float EndX;
    private float StartX;
    public float offsetX;
    public float TargetX;
    public bool isLooping;
    public Weapon_Missile FlyingWeapon;

	private void Awake() {
		thisTransform = transform;
	}

	private void OnEnable() {
        SetVariable();
    }

    void SetVariable() {
        moveTime = 0;
        canShoot = true;

        if (isLooping) {
            // For example, offsetX 0.1 gives StartX 0.9 and EndX 0.1, and the first leg heads to
            // EndX.
            StartX = 1 - offsetX;
            EndX = 0 + offsetX;
            TargetX = EndX;
        }
    }

    // Update is called once per frame
    void Update() {
        if (GameController.currentGameState != GameplayState.Play) { return; }

        // moveTime is the Lerp factor and grows by MaxMoveSpeed per second. With 0.5 it reaches 1
        // after two seconds, when Lerp clamps and the object lands on target at the latest.
        moveTime += MaxMoveSpeed * Time.deltaTime;
        Vector2 pos = new Vector2(getWorldPos(), thisTransform.position.y);

        if (isLooping ) {
            // Being within one world unit counts as arrival, and the factor restarts from 0 for
            // the next leg.
            if (Vector2.Distance(pos, thisTransform.position) < 1) {
                moveTime = 0;
                // Besides each enable, shooting is re-armed only on the pass toward EndX, so the
                // missile fires at most once per round trip.
                if(TargetX == EndX) {
                    canShoot = false;
                    TargetX = StartX;
                }else {
                    canShoot = true;
                    TargetX = EndX;
                }

                thisTransform.Rotate(new Vector3(0, 180, 0));
            }
        }

        thisTransform.position = Vector3.Lerp(thisTransform.position, pos, moveTime);

        if (FlyingWeapon != null && canShoot) {
            float dist = Vector2.Distance(thisTransform.position, GameController.player.transform.position);

            // The int overload of Random.Range excludes its max, so the trigger distance is
            // rerolled each frame from 15 to 24.
            if (dist < UnityEngine.Random.Range(15, 25)) {
                canShoot = false;
                FlyingWeapon.ShootWeapon();

                AudioManager.PlaySFX(AudioName.Shoot_Tank);
            }
        }
	}

    float getWorldPos() {
        return Camera.main.ViewportToWorldPoint(new Vector2(TargetX, 1)).x;
    }
}
