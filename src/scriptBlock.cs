/*
 * Scrolls a breakable block upward with the world. It is recycled 18 units lower at a random x
 * once it passes 15 units above the camera or leaves x ±3.35. A shield or snowball hit plays a
 * sound and awards points through the scene manager. The hit also spawns floating score text and
 * moves the block to x 10, so the next Update recycles it.
 */
using UnityEngine;

public class scriptBlock : MonoBehaviour {

	public static int changeToCreateBlock;
	
	public TextMesh scoreText;
	public scriptSceneManager scriptSceneManager;
	public Transform cameraObject;
	public AudioClip collisionSound;
	public AudioClip snowBallHit;

	void Update () {
		//Move Up
		transform.Translate (Vector3.up * Time.deltaTime* scriptPlatform.speed* scriptPlatform.speedInc);
		//recycling
		if(transform.position.y >= 15f + cameraObject.transform.position.y ||transform.position.x > 3.35f ||transform.position.x < -3.35){
			Recycle();
		}		
	}	
	
	//Recycle object if it goes off the screen
	public void Recycle() {
		transform.position = new Vector3(Random.Range(-3.35f, 3.35f), transform.position.y-18f, -.1f);
	}
	
	//Create text which increases score and updates gameui
	private void FifteenScoreText(){
		scriptSceneManager.Get15p();
		Instantiate(scoreText, transform.position + new Vector3(0f,0f,-3), transform.rotation );
	}
	void OnTriggerStay(Collider other){		
		if(other.gameObject.tag == "noObjectsArea" ||other.gameObject.tag == "getShieldSafe" ||other.gameObject.tag == "ammoBox10SafeArea" ||other.gameObject.tag == "poison" ||other.gameObject.tag == "noObjectsAreaMovingPlat"){
			// Shifts the block 2 units left per physics step while it overlaps a reserved area;
			// drifting past -3.35 sends it to Recycle.
			transform.position = new Vector3(transform.position.x -2f, transform.position.y, transform.position.z);
		}
	}
	
	void OnTriggerEnter(Collider other){
		//Instantiate score text and move the block off the screen
		if(other.gameObject.tag == "shield") {
			AudioSource.PlayClipAtPoint(collisionSound, transform.position);
			FifteenScoreText();
			// The Vector2 converts with z 0, so the block leaves its -0.1 depth until the next
			// Recycle resets it.
			transform.position = new Vector2(10f, transform.position.y);
		}
		//Instantiate score text and move the block off the screen
		if(other.gameObject.tag == "ammo") {
			AudioSource.PlayClipAtPoint(snowBallHit, transform.position);
			FifteenScoreText();
			transform.position = new Vector2(10f, transform.position.y);
		}
	}
}
