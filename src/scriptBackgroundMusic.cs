/*
 * Keeps the music object across scene loads; the static audioBegin flag lets only the first
 * instance start playback, and later copies are destroyed.
 */
using UnityEngine;

public class scriptBackgroundMusic : MonoBehaviour {

	public static bool audioBegin = false;
	void Awake () {
		//keep music playing when transaction between scenes
		if(!audioBegin)
		{                 
			audio.Play ();
			DontDestroyOnLoad (gameObject);
			audioBegin = true;
		}
		
		else {
			Destroy (gameObject);
		}
	}
}
