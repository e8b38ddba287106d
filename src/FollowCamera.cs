/*
 * Eases the camera's x toward the target's x plus offsetX each physics step, leaving y and z
 * alone. The target lives in static fields, so SetTarget retargets every FollowCamera at once.
 * Start reads target's transform, so target must be set.
 */
using UnityEngine;

public class FollowCamera : MonoBehaviour {

    private float interpVelocity;
    public GameObject target;
    private static GameObject currentTarget;
    public float offsetX;
    private Vector3 targetPos;
    Transform thisTransform;
    static Transform targetTransform;

	void Start () {
		thisTransform = transform;

        SetTarget(target);
	}

	void FixedUpdate () {
        if(currentTarget != null && currentTarget.activeInHierarchy) {

            Vector3 posNoZ = thisTransform.position;
            posNoZ.z = targetTransform.position.z;

            Vector3 targetDirection = (targetTransform.position - posNoZ);

            // Speed is five times the distance. With the target 10 units straight ahead and a 0.02
            // s step, targetPos lies 1 unit ahead, and x then moves a quarter of the way to that
            // point plus offsetX.
            interpVelocity = targetDirection.magnitude * 5f;

            targetPos = thisTransform.position + (targetDirection.normalized * interpVelocity * Time.deltaTime);

            thisTransform.position = new Vector3(
                Mathf.Lerp(thisTransform.position.x, targetPos.x + offsetX, 0.25f), thisTransform.position.y, thisTransform.position.z);
        }
    }

    public static void SetTarget(GameObject targetObj) {
        currentTarget = targetObj;
        targetTransform = targetObj.transform;
    }

}
