/*
 * Returns a pooled object to PoolBoss once its sprite has left the camera's view on the left.
 * Awake and Start fill any unset references from the object itself, its SpriteRenderer and its
 * root. Update checks only while the sprite's x is left of the camera's x. It picks the point
 * chosen by spriteBound and despawns the whole root when IsSpriteVisibleFrom reports that point
 * not visible, given OffsetX.
 */
using UnityEngine;
using DarkTonic.CoreGameKit;

public class CullByPosition : MonoBehaviour
{

    public enum BoundType
    {
        left,
        right,
        center
    }

    public Camera currentCamera;
    public Transform rootTransform;
    public Transform SpritesTransform;
    public SpriteRenderer thisSpriteRenderer;
    public float OffsetX;
    public BoundType spriteBound;

    private Vector3 spriteBoundValue;

    void Awake()
    {
        if (currentCamera == null)
        {
            currentCamera = Camera.main;
        }

        if (SpritesTransform == null)
        {
            SpritesTransform = GetComponent<SpriteRenderer>().transform;
        }

        if(rootTransform == null)
        {
            rootTransform = transform.root;
        }
    }

    void Start()
    {
        if (thisSpriteRenderer == null)
        {
            thisSpriteRenderer = SpritesTransform.GetComponent<SpriteRenderer>();
        }
    }
    
    // Update is called once per frame
    void Update()
    {
        if(SpritesTransform.position.x < currentCamera.transform.position.x)
        {
            if (spriteBound == BoundType.left)
            {
                // bounds.min is the lower-left world corner, max the upper-right corner and center
                // the middle. The choice decides which part of the sprite must leave view before
                // culling.
                spriteBoundValue = thisSpriteRenderer.bounds.min;
            }
            else if (spriteBound == BoundType.right)
            {
                spriteBoundValue = thisSpriteRenderer.bounds.max;
            }
            else if (spriteBound == BoundType.center)
            {
                spriteBoundValue = thisSpriteRenderer.bounds.center;
            }

            if (!thisSpriteRenderer.IsSpriteVisibleFrom(spriteBoundValue, currentCamera, OffsetX))
            {
                // Despawning the root rather than this object returns the whole spawned hierarchy
                // to the pool.
                PoolBoss.Despawn(rootTransform);
            }
        }

        
    }

}
