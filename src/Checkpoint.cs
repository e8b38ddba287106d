/*
 * A checkpoint that grants its power-up when the player touches it and labels itself with a
 * shared, growing distance.
 */
using UnityEngine;
using TMPro;

public class Checkpoint : MonoBehaviour
{
    public PowerUpType Type;    
    Collider2D current2DCollider;

    public TextMeshPro DistanceText;

    /// <summary>
    /// Shared by all checkpoints: each Awake resets it to 100 and each player touch adds 100.
    /// Checkpoints enabled after successive hits therefore read 100 M, 200 M, 300 M.
    /// </summary>
    public static int DistanceToShow = 100;


    void Awake()
    {
        current2DCollider = GetComponent<Collider2D>();
        DistanceToShow = 100;
    }

    void OnEnable()
    {
        current2DCollider.enabled = true;
        DistanceText.text = DistanceToShow + " M";
    }

    void OnCollisionEnter2D(Collision2D col)
    {
        if(col.gameObject.CompareTag(GameplayTag.Player))
        {
            GameplayEventsManager.PlayerGetPowerUp(Type);
            // The collider is turned off so one checkpoint cannot grant again until it is
            // re-enabled.
            current2DCollider.enabled = false;
            DistanceToShow = DistanceToShow + 100;
        }
    }    
}
