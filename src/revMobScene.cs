/*
 * Starts RevMob in Awake, then on Start shows a fullscreen ad, silences and pauses all audio, and
 * quits the application four seconds later.
 */
using UnityEngine;
using System.Collections.Generic;

public class revMobScene : MonoBehaviour {
	
	int chanceToShowAd;
	
	//For Androidand what not
	private readonly static Dictionary<string, string> REVMOB_APP_IDS =  new Dictionary<string, string>() {
		{ "Android", "YOUR_ANDROID_REVMOB_MEDIA_ID" },
		{ "IOS", "copy your iOS RevMob Media ID here" }
	};
	
    private RevMob revmob;
    
    void Awake() {
        // Runs in Awake so revmob exists before Start uses it.
        revmob = RevMob.Start(REVMOB_APP_IDS, "RevMobObject");
    }
	
	// Use this for initialization
	void Start () {
        revmob.ShowFullscreen ();
		AudioListener.volume = 0f;
		AudioListener.pause = true;
		Invoke ("Exit", 4f);
	}
	//Exit the game
	void Exit(){
		Application.Quit ();
	}	
}
