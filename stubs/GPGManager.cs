/*
 * Stand-in for the Google Play Games sign-in service's manager. The service is not here: nobody
 * can sign in, and each call is one console line.
 */
using UnityEngine;

public class GPGManager : MonoBehaviour {

	public void ConnectToGooglePlayGames() {
		Engine.Say("Google Play Games: connecting, no service here to sign in");
	}

	// not 0: the services are missing on this machine
	public int IsGooglePlayServicesAvailable() {
		return 1;
	}

	public void SignOut() {
		Engine.Say("Google Play Games: signed out");
	}
}
