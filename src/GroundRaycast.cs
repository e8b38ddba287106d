/*
 * Snaps the object onto the ground below it. Each frame until a hit, it casts down raycastDistance
 * against LayerToHit. On a hit it moves to the hit point plus positionOffset, turns its up axis to
 * the surface normal and stops casting until it is enabled again.
 */
using UnityEngine;

public class GroundRaycast : MonoBehaviour {
    public float raycastDistance;
    private Transform thisTransform;

    public LayerMask LayerToHit;
    private bool canShootRay;

    public Vector2 positionOffset;

    void Awake() {
        thisTransform = transform;
    }

    // Use this for initialization
    void OnEnable() {
        canShootRay = true;
    }

    // Update is called once per frame
    void Update() {
        if (canShootRay) {
            RaycastingPosition();
        }
       
    }

    void RaycastingPosition() {
        RaycastHit2D hit2d = Physics2D.Raycast(thisTransform.position, Vector2.down, raycastDistance, LayerToHit);
        if (hit2d) {
            canShootRay = false;
            Quaternion newRotation = Quaternion.FromToRotation(Vector2.up, hit2d.normal);
            thisTransform.position = new Vector2(hit2d.point.x, hit2d.point.y) + positionOffset;
            thisTransform.rotation = newRotation;
            
        }
    }
}
