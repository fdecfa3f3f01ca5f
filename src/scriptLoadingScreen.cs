/*
 * Runs once at startup. It connects to Google Play Games when a DNS lookup succeeds, otherwise
 * signs out, then updates startup preferences. After four seconds it loads the main menu.
 * Meanwhile an Invoke chain of Teksti steps sets both text and shadow, so the dots cycle every 1.6
 * seconds until the scene changes.
 */
using UnityEngine;
using System.Net;

public class scriptLoadingScreen : MonoBehaviour {
	public TextMesh teksti;
	public TextMesh tekstiShadow;
	GPGManager gpgManager;
	
	void Awake () {
		//Connecting to google play
		gpgManager = FindObjectOfType(typeof(GPGManager)) as GPGManager;
		if(HasConnection()) {
			gpgManager.ConnectToGooglePlayGames();
			Debug.Log ("Google Play Services available code: " + gpgManager.IsGooglePlayServicesAvailable());
		}
		else {
			gpgManager.SignOut();
		}
		
		//Set couple variables 
		PlayerPrefs.SetInt("RateApp", PlayerPrefs.GetInt("RateApp") + 1);
		// ShowScore restarts at 0 each launch, so the ad check reads 1 only after it is set again.
		PlayerPrefs.SetInt("ShowScore", 0);
		// keeps the screen on
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		Invoke("LoadLevel", 4f);
		Application.targetFrameRate = 50;
		
		//Set the loading text
		teksti.text = "LOADING";
		tekstiShadow.text = "LOADING";
		//Begin the animation there :)
		Invoke ("Teksti1", 0.4f);
	}
	
	//At the end we load mainMenu scene
	void LoadLevel(){
		Application.LoadLevel("mainMenu");
	}
	
	//Check if user got connection
	public static bool HasConnection()
	{
		try
		{
			// Any exception returns false; the lookup is synchronous, so Awake waits for it.
			Dns.GetHostEntry("www.google.com");
			return true;
		}
		catch
		{
			return false;
		}
	}
	

	//Animation which writes loading at the bottom of the screen
	// Every loop adds new loading on the screen
	//1.loading 2.loading. 3.loading.. 4.loading...

	private void Teksti1(){
		teksti.text = "LOADING.";
		tekstiShadow.text = "LOADING.";

		Invoke ("Teksti2", 0.4f);
	}	
	private void Teksti2(){
		teksti.text = "LOADING..";
		tekstiShadow.text = "LOADING..";
		
		Invoke ("Teksti3", 0.4f);
	}	
	private void Teksti3(){
		teksti.text = "LOADING...";
		tekstiShadow.text = "LOADING...";
		
		Invoke ("Teksti4", 0.4f);
	}	
	private void Teksti4(){
		teksti.text = "LOADING";
		tekstiShadow.text = "LOADING";
		
		Invoke ("Teksti1", 0.4f);
	}	

}
