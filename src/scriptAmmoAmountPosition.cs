/*
 * Anchors the ammo counter upper-left, inset by fractions of screen size.
 */
using UnityEngine;

public class scriptAmmoAmountPosition : MonoBehaviour {

	void Awake () {
		transform.ScreenPlacement(ScreenPosition.UpperLeft, new Vector2(Screen.width/8, Screen.height/13));
	}
}
