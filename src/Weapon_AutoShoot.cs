/*
 * Fires the Weapon on the same object at a fixed interval while the game is in Play, but only
 * after a start delay. Before each shot it sets a random barrel angle between MinAngle and
 * MaxAngle. Both timers restart in OnEnable, so re-enabling the object waits through both delays
 * again.
 */
using UnityEngine;

public class Weapon_AutoShoot : MonoBehaviour {

    public float shootDelay;
    public float startDelay;

    private float startTime;
    private float shootTime;

    Weapon currentWeapon;
    Transform currentWeaponTransform;

    public float MinAngle;
    public float MaxAngle;

    void Awake()
    {
        currentWeapon = GetComponent<Weapon>();
    }
    void Start(){
        currentWeaponTransform = currentWeapon.transform;
    }

    void OnEnable()
    {
        shootTime = Time.time + shootDelay;
        startTime = Time.time + startDelay;
    }

    void Update()
    {
        // The Weapon is looked up again if Awake did not find one. With none, Update does nothing.
        if (currentWeapon == null)
        {
            currentWeapon = GetComponent<Weapon>();
        }

        if (currentWeapon == null)
            return;

        if (Time.time < startTime)
            return;

        if (GameController.currentGameState != GameplayState.Play)
            return;

        if (Time.time >= shootTime)
        {
            // The next shot is scheduled from the current time, so time missed outside Play is not
            // made up with extra shots.
            shootTime = Time.time + shootDelay;
            // Sets the world euler angles, keeping the local x and y, with a z from Random.Range
            // over floats, which includes both MinAngle and MaxAngle.
            currentWeaponTransform.eulerAngles = new Vector3(
                currentWeaponTransform.localEulerAngles.x,
                currentWeaponTransform.localEulerAngles.y,
                Random.Range(MinAngle, MaxAngle));
            currentWeapon.ShootWeapon();

        }
    }
}
