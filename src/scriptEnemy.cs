/*
 * Moves one enemy up with the scrolling world while it patrols sideways between two wall
 * transforms. As it nears the camera from below, a warning icon follows its x. Once it passes 15
 * units above the camera, it is recycled 42 units lower. A shield or snowball hit awards points,
 * spawns score text (plus smoke for snowballs) and parks the enemy at x 10.
 */
using UnityEngine;

public class scriptEnemy : MonoBehaviour {
	public GameObject enemyWarn;
	public Transform eyeObject;
	public TextMesh scoreText;
	public Transform wallLeft;
	public Transform wallRight;
	public Transform cameraObject;
	public scriptSceneManager scriptSceneManager;
	public AudioClip collisionSound;
	public AudioClip snowBallHit;
	public Transform smoke;
	
	private float movingSpeed = 1f;
	private bool allowedToChangeDirection = true;
	
	void Start() {
		movingSpeed = Random.Range(1f, 2f);
		Invoke ("EyeAnimation", Random.Range(.5f, 2.5f));
	}
	
	//Move eyes every x seconds
	void EyeAnimation() {
		eyeObject.animation.Play ();
		Invoke ("EyeAnimation", Random.Range(.5f, 2.5f));
	}
	
	void Update () {
		//control enemyWarn icon
		if(transform.position.y >= -6f + cameraObject.transform.position.y) {
			enemyWarn.SetActiveRecursively(true);
			enemyWarn.transform.position = new Vector3(gameObject.transform.position.x, enemyWarn.transform.position.y, enemyWarn.transform.position.z);
		}
		if(transform.position.y >= -.5 + cameraObject.transform.position.y) {
			enemyWarn.SetActiveRecursively(false);
		}
		
		//recycling
		if(transform.position.y >= 15f + cameraObject.transform.position.y) {
			Recycle();
		}
		
		//Move up
		transform.Translate (Vector3.up * Time.deltaTime* scriptPlatform.speed* scriptPlatform.speedInc);
		//move left and right
		transform.Translate (Vector3.right * Time.deltaTime* movingSpeed);
		
		//switch directions
		if(transform.position.x > wallRight.transform.position.x - transform.localScale.x/2 ||transform.position.x < wallLeft.transform.position.x + transform.localScale.x/2)
		{
			// The one-second lock stops a flip on every frame while the enemy is still past the
			// bound.
			if(allowedToChangeDirection == true) {
				movingSpeed = movingSpeed * -1;
				allowedToChangeDirection = false;
				Invoke ("AllowChangeDirection", 1f);
			}
		}
		
				
	}
	//Function which allows enemy to move again
	void AllowChangeDirection() {
		allowedToChangeDirection = true;
	}
	
	//recycling
	public void Recycle() {
		// Recycle draws speed from 1 to 3, wider than Start's 1 to 2, and restarts the enemy at x
		// 0.
		movingSpeed = Random.Range(1f, 3f);
		transform.position = new Vector3(0f, transform.position.y - 42f, -.15f);
	}
	
	
	void OnTriggerEnter(Collider other){
		//Kill the enemy
		if(other.gameObject.tag == "shield") {
			AudioSource.PlayClipAtPoint(collisionSound, transform.position);
			scriptSceneManager.Get50p();
			Instantiate(scoreText, transform.position + new Vector3(0f,0f,-3), transform.rotation );
			transform.position = new Vector3(10f, transform.position.y, transform.position.z);
		}
		if(other.gameObject.tag == "ammo") {
			AudioSource.PlayClipAtPoint(snowBallHit, transform.position);
			scriptSceneManager.Get50p();
			Instantiate(scoreText, transform.position + new Vector3(0f,0f,-5), transform.rotation );
			Instantiate (smoke, transform.position + new Vector3(0f,0f,-2), transform.rotation);
			transform.position = new Vector3(10f, transform.position.y, transform.position.z);
		}
		

		
	}
}
