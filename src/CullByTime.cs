/*
 * Despawns the object once MaxDuration seconds have passed since its last enable. For example,
 * enabled at 12.0 with MaxDuration 3, it goes at the first frame at or after 15.0.
 */
using UnityEngine;
using DarkTonic.CoreGameKit;

public class CullByTime : MonoBehaviour {
    
    public float MaxDuration;
    Transform thisTransform;
    private float currentDuration;

    void Awake() {
        thisTransform = transform;
    }

    void OnEnable() {
        currentDuration = Time.time;
    }

    /// <summary>
    /// Resets rotation so a pooled instance comes back unrotated.
    /// </summary>
    void OnDisable() {
        thisTransform.eulerAngles = Vector3.zero;
    }

    void Update() {
        if (Time.time >= MaxDuration + currentDuration) {
            PoolBoss.Despawn(thisTransform);
        }
    }
}
