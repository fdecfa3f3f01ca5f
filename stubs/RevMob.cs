/*
 * Stand-in for the RevMob ad service: an ad shown is one console line.
 */
using System.Collections.Generic;
using UnityEngine;

public class RevMob {

	public static RevMob Start(Dictionary<string, string> appIds, string gameObjectName) {
		return new RevMob();
	}

	public void ShowFullscreen() {
		Engine.Say("ad shown: RevMob fullscreen");
	}
}
