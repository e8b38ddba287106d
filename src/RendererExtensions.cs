/*
 * Reports whether a world point, shifted right by OffsetX, projects inside the camera's screen
 * rectangle; the renderer itself is not read.
 */
using System;
using UnityEngine;

/// <summary>
/// http://wiki.unity3d.com/index.php?title=IsVisibleFrom
/// </summary>
public static class RendererExtensions
{
		public static bool IsSpriteVisibleFrom(this Renderer renderer, Vector3 boundsPoint , Camera camera, float OffsetX)
	    {
			Vector3 vec = camera.WorldToScreenPoint (boundsPoint + new Vector3(OffsetX, 0f, 0f));
			return new Rect (0, 0, Screen.width, Screen.height).Contains (vec);
	
	    }
}
