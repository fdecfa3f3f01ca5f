using UnityEngine;
 
public class scriptSceneManager : MonoBehaviour {
		
	public RaycastHit hit;
	public Ray ray;
	
	public Transform pauseMenu;
	public Transform pauseMenuSpot;
	
	private bool timeActive = true;
	public static bool pauseGame = false;
	
	public TextMesh textObject;
	public TextMesh textObjectShadow;
	
	public TextMesh ammoText;
	public TextMesh ammoTextShadow;
	
	public static int ammoAmount;
	
	public scriptPlatform scriptPlatform;
	
	public AudioClip clickSound;
	
	public static int playScore;
	
	public float rayDistance = 50f;
	
	void Awake()
	{
		// set value to app to use 50 frames per second
		Application.targetFrameRate = 50;
		
		// "point mode" is updated to playerprefs
		PlayerPrefs.SetInt("ShowScore" ,1);
		
		// game runs == not paused..
		pauseGame = false;
		
		// score and ammo will be updated every 0.1 sec
		InvokeRepeating("ShowScoreAndAmmo", 0, 0.1f);
		
		playScore = 0;
		ammoAmount = 0;
	}
	
	void Update () 
	{
		if(Input.GetMouseButtonDown(0))
		{
			ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			if(Physics.Raycast(ray, out hit, rayDistance))
			{
				if(hit.transform.tag == "pauseButton" && pauseGame == false)
				{
					AudioSource.PlayClipAtPoint(clickSound, transform.position);
					PauseOn();
				}		
		
			}
		}
		if(Input.GetKeyDown(KeyCode.Escape) && pauseGame == false)
		{
			AudioSource.PlayClipAtPoint(clickSound, transform.position);
			PauseOn();
		}
	}
	
	public void PauseOff()
	{
		pauseGame = false;
		Time.timeScale = 1;
	}
	
	public void PauseOn()
	{
		pauseGame = true;
		Time.timeScale = 0;
		
		Instantiate(pauseMenu, pauseMenuSpot.transform.position, pauseMenuSpot.transform.rotation);
	}
	
	public void GameOver()
	{	
		scriptPlatform.speed = 0;
		scriptPlatform.speedInc = 0;

		PlayerPrefs.SetInt("Score" ,playScore);
		Application.LoadLevel("mainMenu");
	}
	
	// stop events happening == SCORE adding = SCORE text effect ...
	void StopTime()
	{
		timeActive = false;
	}
	
	public void AddScore()
	{
			playScore ++;
	}
	
	public void Get50p()
	{
		playScore +=  50;
	}
	
	public void Get15p()
	{
		playScore +=  15;
	}
	
	public void Get35p()
	{
		playScore +=  35;
	}
	
	void ShowScoreAndAmmo()
	{
		// if time is not active => game is paused on other way
		if(timeActive)
		{
			// show score and ammo text values => changes frequently in time
			textObject.text = playScore.ToString("f0");
			textObjectShadow.text = playScore.ToString("f0");
			
			ammoText.text = "x" + ammoAmount.ToString("f0");
			ammoTextShadow.text = "x" + ammoAmount.ToString("f0");

		}
	}
}
