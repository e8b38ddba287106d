using UnityEngine;

//Control the speed between each gameobject
public class Movement : MonoBehaviour {

    /// <summary>
    /// CurrentMoveSpeed resets to MaxMoveSpeed on every enable, which matters for pooled objects.
    /// </summary>
    public float MaxMoveSpeed;
    [HideInInspector]
    public float CurrentMoveSpeed;

    public virtual void OnEnable() {
        CurrentMoveSpeed = MaxMoveSpeed;
    }
}
