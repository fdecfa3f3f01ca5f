/*
 * Runs the main menu: on load it shows or hides the rate button and picks between pelinNimi and
 * pisteet from saved PlayerPrefs flags. Each tap is raycast from the main camera, and the hit
 * collider's tag picks a button. That button's animation and the click sound play, and a coroutine
 * started by name waits 0.3 seconds. The coroutine then either loads a scene or opens a store page
 * chosen by the market string. Escape loads revMobScene straight away.
 */
using UnityEngine;
using System.Collections;

public class scriptMainMenu : MonoBehaviour {
	
	private Ray ray;
	private RaycastHit hit;
	
	public Transform playButton;
	public Transform creditsButton;

	
	public GameObject rateButton;
	public Transform moreFunButton;
	public Transform googleplayservicesLink;
	
	public GameObject pelinNimi;
	public GameObject pisteet;
	
	public AudioClip clickSound;
	public string market;
	
	private int chanceToShowAd;
	
	
	void Awake()
	{
		// if player liked the game and rated the game then add rateButton menu active to game 
		if(PlayerPrefs.GetInt("RateApp") >= 3)
		{
			// A missing RateApp key reads as 0, so the rate button stays hidden until the stored
			// value reaches 3.
			rateButton.SetActiveRecursively(true);
		}
		// if player didn't like the game and didn't rated the game then add rateButton menu not active to game 
		if(PlayerPrefs.GetInt("RateApp") < 3)
		{
			rateButton.SetActiveRecursively(false);
		}
		// ShowScore values other than 0 or 1 leave both objects as the scene set them.
		// scriptSceneManager stores 1 when a game starts, so after a run pisteet is shown.
		if(PlayerPrefs.GetInt("ShowScore") == 0)
		{
			pelinNimi.SetActiveRecursively(true);
			pisteet.SetActiveRecursively(false);
		}
		if(PlayerPrefs.GetInt("ShowScore") == 1)
		{
			pisteet.SetActiveRecursively(true);
			pelinNimi.SetActiveRecursively(false);
		}
	}
	void Update()
	{
		// if finger touched screen => activate menu buttons 
		if(Input.GetMouseButtonDown(0))
		{
			ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			// This raycast has no distance limit. A collider carries one tag, so at most one
			// branch below runs per tap.
			if(Physics.Raycast(ray, out hit))
			{
				if(hit.transform.tag == "Play")
				{
					playButton.animation.Play();
					// Coroutines are started by name, so renaming a coroutine method without
					// changing this string silently stops the action.
					StartCoroutine("LoadGame");
					AudioSource.PlayClipAtPoint(clickSound, transform.position);
				}		
				
				if(hit.transform.tag == "rate")
				{
					rateButton.animation.Play();
					StartCoroutine("RateThisApp");
					AudioSource.PlayClipAtPoint(clickSound, transform.position);
				}
				if(hit.transform.tag == "moreFun")
				{
					moreFunButton.animation.Play();
					StartCoroutine("MoreFun");
					AudioSource.PlayClipAtPoint(clickSound, transform.position);
				}
				if(hit.transform.tag == "googlePlayServices")
				{
					googleplayservicesLink.animation.Play();
					StartCoroutine("GooglePlayServicesLink");
					AudioSource.PlayClipAtPoint(clickSound, transform.position);
				}
				if(hit.transform.tag == "Finish")
				{
					creditsButton.animation.Play();
					StartCoroutine("CreditsScreen");
					AudioSource.PlayClipAtPoint(clickSound, transform.position);
				}
		
			}
		}
		
		// if used pressed Back Button on android one time => LoadScene: revMobScene ( if new time => Exit game ) only..
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			// Unlike the buttons, this plays no sound and has no delay.
			Application.LoadLevel("revMobScene");
		}
	}
	
	IEnumerator LoadGame()
	{
		// The delay lets the press animation and click sound play before the scene changes.
		yield return new WaitForSeconds(0.3f);
		Application.LoadLevel("game");
	}
	IEnumerator CreditsScreen()
	{
		yield return new WaitForSeconds(0.3f);
		Application.LoadLevel("credits");
	}
	
	IEnumerator RateThisApp()
	{
		yield return new WaitForSeconds(0.3f);
	
		// A market value other than "google" or "amazon" opens nothing.
		if(market == "google") 
		{
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.MelvevioGames.Penguin_FrozenFall");
		}
		if(market == "amazon") 
		{
			Application.OpenURL("amazonin");
		}
	}
	
	IEnumerator MoreFun()
	{
		yield return new WaitForSeconds(0.3f);
	
		if(market == "google") 
		{
			Application.OpenURL("https://play.google.com/store/apps/developer?id=Melvevio+Games");
		}
		if(market == "amazon") 
		{
			Application.OpenURL("http://www.amazon.com/gp/mas/dl/android?s=com.MelvevioGames");
		}
	}
	IEnumerator GooglePlayServicesLink()
	{
		yield return new WaitForSeconds(0.3f);
	
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.google.android.gms");
	}

}
