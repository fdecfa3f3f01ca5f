/*
 * Handles taps on the pause menu that scriptSceneManager.PauseOn creates while time is frozen.
 * Play resumes the game and destroys this menu; Quit resumes time, then ends the run.
 */
using UnityEngine;

public class scriptPauseMenu : MonoBehaviour {
	
	public scriptSceneManager scriptSceneManager;
	public AudioClip clickSound;
	
	public float rayDistance = 50f;

	void Update () 
	{
		if(Input.GetMouseButtonDown(0))
		{
			RaycastHit hit;
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition); 
			// The hit must lie within rayDistance, 50 by default.
			if(Physics.Raycast(ray, out hit, rayDistance))
			{
				if(hit.transform.tag == "Play")
				{
					AudioSource.PlayClipAtPoint(clickSound, transform.position);
					ResumeGame();
				}
				if(hit.transform.tag == "Quit")
				{
					AudioSource.PlayClipAtPoint(clickSound, transform.position);
					ExitGame();
				}		
			}
		}
	}
	
	void ResumeGame()
	{
		scriptSceneManager.PauseOff();
		Destroy(gameObject);
	}
	
	void ExitGame()
	{
		// Time.timeScale carries across scene loads, so it is reset to 1 before GameOver loads the
		// main menu.
		scriptSceneManager.PauseOff();
		scriptSceneManager.GameOver();
	}
}
