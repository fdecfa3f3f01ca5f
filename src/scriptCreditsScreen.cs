/*
 * Handles credits-screen input. A tap raycasts into the scene, and buttons need colliders to be
 * hit. By the hit tag, the script plays that button's animation and a click sound. It then starts
 * a coroutine that waits 0.3 seconds before opening a web page or loading the main menu. Escape
 * loads the menu at once.
 */
using UnityEngine;
using System.Collections;

public class scriptCreditsScreen : MonoBehaviour {
	
	private Ray ray;
	private RaycastHit hit;
	public AudioClip clickSound;
	public Transform facebookButton;
	public Transform backButton;
	void Update () {		
			
			if (Input.GetMouseButtonDown (0)) {
				ray = Camera.main.ScreenPointToRay(Input.mousePosition);
				if (Physics.Raycast (ray, out hit)) {
					if(hit.transform.tag == "facebook") {
						facebookButton.animation.Play();
						StartCoroutine("Facebook");
						AudioSource.PlayClipAtPoint(clickSound, transform.position);
					}
					if(hit.transform.tag == "Quit") {
						backButton.animation.Play();
						StartCoroutine("Back");
						AudioSource.PlayClipAtPoint(clickSound, transform.position);
					}
				}
			}
		
		if (Input.GetKeyDown (KeyCode.Escape)) {
			Application.LoadLevel("mainMenu");
		}
	}
	IEnumerator Facebook() {
		yield return new WaitForSeconds(0.3f);
		Application.OpenURL("https://www.facebook.com/examplestudio");
	}
	IEnumerator Back() {
		yield return new WaitForSeconds(0.3f);
		Application.LoadLevel("mainMenu");
	}
}
