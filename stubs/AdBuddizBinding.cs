/*
 * Stand-in for the AdBuddiz ad service: an ad shown is one console line.
 */
using UnityEngine;

public class AdBuddizBinding {

	public static void ShowAd() {
		Engine.Say("ad shown: AdBuddiz");
	}
}
