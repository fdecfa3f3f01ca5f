/*
 * Turns a named screen anchor plus a pixel offset into a world position for a transform, so
 * objects sit at the same screen spot on any resolution. Every public overload, whether on
 * GameObject or Transform, only fills in defaults (zero offset, Camera.main) and forwards to
 * DoScreenPlacement. DoScreenPlacement does all the work and keeps the object at its current depth
 * relative to the camera. The screen point is recomputed from Screen.width and Screen.height on
 * each call, so repeated calls follow resolution changes.
 */
using UnityEngine;

//Helps position things on the camera screen in a reliable way
public static class ScreenPlacementExtension {
	
	//Extending for GameObject
	public static void ScreenPlacement(this GameObject target, ScreenPosition position){
		DoScreenPlacement(target.transform, position, Vector2.zero, Camera.main);
	}
	public static void ScreenPlacement(this GameObject target, ScreenPosition position, Camera renderingCamera){
		DoScreenPlacement(target.transform, position, Vector2.zero, renderingCamera);
	}
	public static void ScreenPlacement(this GameObject target, ScreenPosition position, Vector2 pixelsFromEdge){
		DoScreenPlacement(target.transform, position, pixelsFromEdge, Camera.main);
	}
	public static void ScreenPlacement(this GameObject target, ScreenPosition position, Vector2 pixelsFromEdge, Camera renderingCamera){
		DoScreenPlacement(target.transform, position, pixelsFromEdge, renderingCamera);
	}

	//Extending for Transform
	public static void ScreenPlacement(this Transform target, ScreenPosition position){
		DoScreenPlacement(target.transform, position, Vector2.zero, Camera.main);
	}
	public static void ScreenPlacement(this Transform target, ScreenPosition position, Camera renderingCamera){
		DoScreenPlacement(target.transform, position, Vector2.zero, renderingCamera);
	}
	public static void ScreenPlacement(this Transform target, ScreenPosition position, Vector2 pixelsFromEdge){
		DoScreenPlacement(target.transform, position, pixelsFromEdge, Camera.main);
	}
	public static void ScreenPlacement(this Transform target, ScreenPosition position, Vector2 pixelsFromEdge, Camera renderingCamera){
		DoScreenPlacement(target.transform, position, pixelsFromEdge, renderingCamera);
	}

	/// <summary>
	/// Reads target.position.z, so the object's current depth sets the projection distance; the
	/// Camera.main defaults need a camera tagged MainCamera.
	/// </summary>
	private static void DoScreenPlacement(this Transform target, ScreenPosition position, Vector2 pixelsFromEdge, Camera renderingCamera){
				
		Vector3 coordinates = Vector3.zero;
		// Example: camera at z -10 and object at z 0 gives 10, so ScreenToWorldPoint returns a
		// point on the object's own depth plane.
		float relativeDistance = -renderingCamera.transform.position.z + target.position.z;
		
		// Offset x counts inward from the left edge, is added to the middle column and is
		// subtracted from the right edge. Offset y counts down from the top row, down from
		// mid-height in the middle row, and up from the bottom row. For example, UpperRight with
		// offset (50, 20) on an 800x480 screen gives screen point (750, 460). Screen.width/2 is
		// integer division, so odd sizes round down.
		switch (position) {
			case ScreenPosition.UpperLeft:
				coordinates = renderingCamera.ScreenToWorldPoint (new Vector3 (pixelsFromEdge.x, Screen.height-pixelsFromEdge.y, relativeDistance));
				break;
			case ScreenPosition.UpperMiddle:
				coordinates = renderingCamera.ScreenToWorldPoint (new Vector3 (Screen.width/2 + pixelsFromEdge.x, Screen.height-pixelsFromEdge.y, relativeDistance));
				break;
			case ScreenPosition.UpperRight:
				coordinates = renderingCamera.ScreenToWorldPoint (new Vector3 (Screen.width- pixelsFromEdge.x, Screen.height-pixelsFromEdge.y, relativeDistance));
				break;
			case ScreenPosition.Left:
				coordinates = renderingCamera.ScreenToWorldPoint (new Vector3 (pixelsFromEdge.x, Screen.height/2-pixelsFromEdge.y, relativeDistance));
				break;
			case ScreenPosition.Middle:
				coordinates = renderingCamera.ScreenToWorldPoint (new Vector3 (Screen.width/2 + pixelsFromEdge.x, Screen.height/2-pixelsFromEdge.y, relativeDistance));
				break;
			case ScreenPosition.Right:
				coordinates = renderingCamera.ScreenToWorldPoint (new Vector3 (Screen.width- pixelsFromEdge.x, Screen.height/2-pixelsFromEdge.y, relativeDistance));
				break;
			case ScreenPosition.LowerLeft:
				coordinates = renderingCamera.ScreenToWorldPoint (new Vector3 (pixelsFromEdge.x, pixelsFromEdge.y, relativeDistance));
				break;
			case ScreenPosition.LowerMiddle:
				coordinates = renderingCamera.ScreenToWorldPoint (new Vector3 (Screen.width/2 + pixelsFromEdge.x, pixelsFromEdge.y, relativeDistance));
				break;
			case ScreenPosition.LowerRight:
				coordinates = renderingCamera.ScreenToWorldPoint (new Vector3 (Screen.width- pixelsFromEdge.x, pixelsFromEdge.y, relativeDistance));
				break;
		}
		
		// A position value not matched above leaves coordinates at Vector3.zero and moves the
		// target to the world origin.
		target.transform.position = coordinates;
	}	
}
