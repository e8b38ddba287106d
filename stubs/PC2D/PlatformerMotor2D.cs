// Stand-in for the PC2D platformer motor (PlatformerMotor2D): drives its object along flat ground.
using UnityEngine;

/// <summary>
/// Each frame the object moves right by normalizedXMovement × groundSpeed units a second (above 1
/// means faster than groundSpeed). There is no terrain here, so the ground is level and its normal
/// points up.
/// </summary>
public class PlatformerMotor2D : MonoBehaviour
{
    public float groundSpeed = 8f;

    public float normalizedXMovement;
    public float normalizedYMovement;

    /// <summary>The normal of the ground under the motor.</summary>
    public Vector3 groundNormalAngle = Vector3.up;

    void Update()
    {
        Vector3 position = transform.position;
        position.x += normalizedXMovement * groundSpeed * Time.deltaTime;
        transform.position = position;
    }
}
