/*
 * Returns the 2D angle in degrees from source to target, measured from +x and ignoring z; for
 * example, a target straight above gives 90.
 */
using UnityEngine;

public static class MathCalculation {
	
	public static float getAngle2D(Transform target, Transform source) {
		Vector2 direction = target.position - source.position;
        direction.Normalize();
        return Mathf.Atan2(direction.y,direction.x)*Mathf.Rad2Deg;
	}
}
