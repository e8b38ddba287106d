// Stand-in for NGUI's UIGrid: lays out its active children in cells.
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Reposition places the active children, in sibling order, one cell apart: left to right
/// (Horizontal) or top to bottom (Vertical), starting at the grid's own origin. Inactive children
/// take no cell.
/// </summary>
public class UIGrid : MonoBehaviour
{
    public enum Arrangement
    {
        Horizontal,
        Vertical
    }

    public Arrangement arrangement = Arrangement.Horizontal;
    public float cellWidth = 200f;
    public float cellHeight = 200f;

    public void Reposition()
    {
        Transform grid = transform;
        List<Transform> placed = new List<Transform>();
        for (int i = 0; i < grid.childCount; i++)
        {
            Transform child = grid.GetChild(i);
            if (child.gameObject.activeSelf)
            {
                placed.Add(child);
            }
        }

        for (int i = 0; i < placed.Count; i++)
        {
            float z = placed[i].localPosition.z;
            placed[i].localPosition = arrangement == Arrangement.Horizontal
                ? new Vector3(i * cellWidth, 0f, z)
                : new Vector3(0f, -i * cellHeight, z);
        }
    }
}
