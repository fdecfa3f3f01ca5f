/*
 * Pins the back button lower-left, inset one eighth of width and one thirteenth of height.
 */
using UnityEngine;

public class scriptBackButtonPosition : MonoBehaviour {

	//so that back button is on the same place on every device which has a diffrent aspect ratio
	void Awake () {
		transform.ScreenPlacement(ScreenPosition.LowerLeft, new Vector2(Screen.width/8,Screen.height/13));
	}
}
