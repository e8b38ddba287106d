using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Endless ground: the points of the ground's line are made ahead of the camera as it moves and
/// dropped behind it, and the terrain's EdgeCollider2D takes them. Each point rises or falls from the
/// terrain's own height by at most heightVariance as it was when the point was made (the waves set it
/// through TerrainLevelManager; 0 is level ground).
/// </summary>
public class InfiniteTerrainSystem : MonoBehaviour
{
    public float heightVariance;

    // How far the ground reaches ahead of and behind the camera, and the distance between its points.
    const float Reach = 40f;
    const float Spacing = 1f;

    EdgeCollider2D edge;
    readonly List<Vector2> points = new List<Vector2>();

    void Awake()
    {
        edge = GetComponent<EdgeCollider2D>();
    }

    void LateUpdate()
    {
        Camera view = Camera.main;
        if (view == null)
        {
            return;
        }
        float x = view.transform.position.x - transform.position.x;
        int count = points.Count;
        points.RemoveAll(p => p.x < x - Reach);
        bool changed = points.Count != count;
        for (float next = points.Count > 0 ? points[points.Count - 1].x + Spacing : Mathf.Floor(x - Reach); next <= x + Reach; next += Spacing)
        {
            points.Add(new Vector2(next, heightVariance * Hills(next)));
            changed = true;
        }
        if (changed)
        {
            edge.points = points.ToArray();
        }
    }

    /// <summary>The ground's smooth rise and fall at x, between -1 and 1.</summary>
    static float Hills(float x)
    {
        return (Mathf.Sin(x * 0.3f) + Mathf.Sin(x * 0.7f + 1f)) * 0.5f;
    }
}
