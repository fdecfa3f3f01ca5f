/*
 * Shows an AdBuddiz ad with 3-in-10 odds when the ShowScore preference equals 1.
 */
using UnityEngine;

public class adBuddizShowScript : MonoBehaviour {
	int chanceToShowAd;

	void Start () {
		if (PlayerPrefs.GetInt ("ShowScore") == 1) {
			chanceToShowAd = Random.Range (0, 10);
			if (chanceToShowAd <= 2)
				AdBuddizBinding.ShowAd ();
		}
	}
}
