// Stand-in for the PC2D platformer motor (PlatformerMotor2D): drives its object along the ground.
using UnityEngine;

/// <summary>
/// Each frame the object moves right by normalizedXMovement × groundSpeed units a second (above 1
/// means faster than groundSpeed), then stands the bottom of its collider on the ground below it
/// (the first collider of groundLayerMask that a ray down meets), taking the ground's normal there.
/// </summary>
public class PlatformerMotor2D : MonoBehaviour
{
    public float groundSpeed = 8f;

    public float normalizedXMovement;
    public float normalizedYMovement;

    /// <summary>The layers of the ground the motor stands on.</summary>
    public LayerMask groundLayerMask;

    /// <summary>The normal of the ground under the motor.</summary>
    public Vector3 groundNormalAngle = Vector3.up;

    void Update()
    {
        Vector3 position = transform.position;
        position.x += normalizedXMovement * groundSpeed * Time.deltaTime;
        RaycastHit2D ground = Physics2D.Raycast(position, Vector2.down, Mathf.Infinity, groundLayerMask);
        if (ground)
        {
            position.y = ground.point.y + position.y - GetComponentInChildren<Collider2D>().bounds.min.y;
            groundNormalAngle = ground.normal;
        }
        transform.position = position;
    }
}
