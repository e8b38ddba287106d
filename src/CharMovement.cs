/*
 * Pushes a PlatformerMotor2D at CurrentMoveSpeed every frame and eases a visual transform's
 * rotation toward the ground normal. If no visual transform is assigned, the object's own
 * transform is used.
 */
using UnityEngine;

[RequireComponent(typeof(PlatformerMotor2D))]
public class CharMovement : Movement 
{
	private PlatformerMotor2D _motor;
	
	public float RotateSpeed;
	public float StopSpeed;
	public float OffsetFromGround;

	[SerializeField]
	private Transform visualTransform;

	GameObject thisGameObject;
	
	private void Awake()
	{
		_motor = GetComponent<PlatformerMotor2D>();
		if(visualTransform == null)
		{
			visualTransform = transform;
		}
		CurrentMoveSpeed = MaxMoveSpeed;

		thisGameObject = this.gameObject;
	}
		
	private void Update()
	{
		// Both tests must hold to halt: objects tagged as the player pass through and keep moving
		// in any game state.
		if(GameController.currentGameState != GameplayState.Play && !thisGameObject.CompareTag(GameplayTag.PlayerObject))
		{
			_motor.normalizedXMovement = 0;
			return;
		}

		_motor.normalizedXMovement = CurrentMoveSpeed;
		_motor.normalizedYMovement = 0;

		// The lerp factor is RotateSpeed times deltaTime, so the visual eases toward the slope
		// each frame rather than snapping to it.
		visualTransform.rotation = Quaternion.Lerp(visualTransform.rotation, Quaternion.FromToRotation(Vector3.up, _motor.groundNormalAngle), RotateSpeed * Time.deltaTime);
	}
}
