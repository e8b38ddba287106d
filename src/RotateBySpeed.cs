/*
 * Spins the object about z in step with a Movement's current speed, at 300 degrees per second per
 * speed unit; speed 2 gives 600 degrees a second.
 */
using UnityEngine;

public class RotateBySpeed : MonoBehaviour {

    private static float RotateSpeed = 300;
    public Movement targetMovement;
    private Transform thisTransform;

    void Awake() {
        if (targetMovement == null) {
            targetMovement = GetComponent<Movement>();
        }

        if (thisTransform == null) {
            thisTransform = transform;
        }
    }

    void Update() {
        thisTransform.Rotate(new Vector3(0, 0, targetMovement.CurrentMoveSpeed * RotateSpeed * Time.deltaTime));
    }
}
