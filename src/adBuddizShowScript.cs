/*
 * Shows an AdBuddiz ad with 3-in-10 odds when the ShowScore preference equals 1.
 */
using UnityEngine;

public class adBuddizShowScript : MonoBehaviour {
	int changeToShowAdd;

	void Start () {
		if (PlayerPrefs.GetInt ("ShowScore") == 1) {
			changeToShowAdd = Random.Range (0, 10);
			if (changeToShowAdd <= 2)
				AdBuddizBinding.ShowAd ();
		}
	}
}
