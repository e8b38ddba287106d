/*
 * Moves the object along its local x at CurrentMoveSpeed units per second, only during Play.
 */
using UnityEngine;

public class HorizontalMovement : Movement {

    private Transform thisTransform;

    void Update() {
		if(thisTransform == null) {
            thisTransform = transform;
		}

        if (GameController.currentGameState == GameplayState.Play) {
            thisTransform.Translate(new Vector3(CurrentMoveSpeed * Time.deltaTime, 0, 0));
        }
        
    }
}
