/*
 * Fills the game-over texts from the stored Score and TimeRecord preferences when the scene loads.
 * A score above the stored record replaces it, plays a sound and shows the new-record marker.
 */
using UnityEngine;

public class scriptGameOver : MonoBehaviour {

	public TextMesh scoreText;
	public TextMesh scoreTextShadow;
	public TextMesh timeRecordText;
	public TextMesh timeRecordTextShadow;
	public GameObject newRecord;
	
	public AudioClip highScoreSound;
	
	public float rayDistance = 50f;
	
	void Awake () {
		//Set score and score record at the beginning of the scene
		newRecord.SetActiveRecursively(false);
		
		scoreText.text = "" + PlayerPrefs.GetInt("Score");
		scoreTextShadow.text = "" + PlayerPrefs.GetInt("Score");
		
		// The test is strictly greater, so tying the record shows no marker; a missing TimeRecord
		// reads as 0.
		if(PlayerPrefs.GetInt("Score") > PlayerPrefs.GetInt("TimeRecord")) {
			AudioSource.PlayClipAtPoint(highScoreSound, transform.position);
			PlayerPrefs.SetInt("TimeRecord", PlayerPrefs.GetInt("Score"));
			newRecord.SetActiveRecursively(true);
			timeRecordText.text = "" + PlayerPrefs.GetInt("TimeRecord");
			timeRecordTextShadow.text = "" + PlayerPrefs.GetInt("TimeRecord");
		}
		timeRecordText.text = "" + PlayerPrefs.GetInt("TimeRecord");
		timeRecordTextShadow.text = "" + PlayerPrefs.GetInt("TimeRecord");
	}

}
