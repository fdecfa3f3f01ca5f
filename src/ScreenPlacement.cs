/*
 * Re-pins this object every frame to a screen anchor plus pixel offset.
 */
using UnityEngine;

public class ScreenPlacement : MonoBehaviour {
	public ScreenPosition position;
	public Vector2 pixelOffset;
	
	void Update () {
		this.transform.ScreenPlacement(position, pixelOffset);
	}
}
