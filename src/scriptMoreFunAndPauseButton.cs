/*
 * Calls ScreenPlacement with UpperRight and integer screen fractions, width/10 and height/14.
 */
using UnityEngine;

public class scriptMoreFunAndPauseButton : MonoBehaviour 
{
	void Awake () 
	{
		transform.ScreenPlacement(ScreenPosition.UpperRight, new Vector2(Screen.width/10, Screen.height/14));
		
	}
}
