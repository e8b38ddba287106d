/*
 * Spins the object about its y axis at RotateSpeed degrees per second.
 */
using UnityEngine;

public class RotateConstant : MonoBehaviour {

    private Transform thisTransform;
    public float RotateSpeed;

	void Update () {
		if(thisTransform == null) {
            thisTransform = transform;
        }

        thisTransform.Rotate(0,RotateSpeed * Time.deltaTime, 0);
	}
}
