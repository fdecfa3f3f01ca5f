/*
 * Drives one pooled snowball. Activate launches it from the player toward the chosen side, and
 * Update scrolls it with the world. Leaving x ±5.5 or touching a solid tag deactivates it and sets
 * the shared canShoot flag back to true.
 */
using UnityEngine;

public class scriptAmmo : MonoBehaviour {
	
	private bool toLeft;
	public static bool canShoot;
	
	private float ammoSpeed = 4f;


	public void Activate(){
		//spawn it and deactivate
		transform.position = scriptPlayer.playerPosition + new Vector3 (0f,0f, -.5f);	
		canShoot = false;
			
		if (scriptPlayer.shootLeft) {
			// Horizontal speed grows with press time: a 0.4 press gives 4 × 0.4 × 2.5 = 4 units
			// per second, with a fixed upward speed of 6.
			rigidbody.velocity = new Vector3 (-ammoSpeed* (scriptPlayer.shootPressTime*2.5f), 6f, 0f);
			transform.localScale = new Vector3 (.45f, .45f, .45f);
		}
		if (!scriptPlayer.shootLeft) {
			rigidbody.velocity = new Vector3 (ammoSpeed* (scriptPlayer.shootPressTime*2.5f), 6f, 0f);
			// A negative x scale mirrors the snowball for rightward shots.
			transform.localScale = new Vector3 (-.45f, .45f, .45f);
		}
	}

	// Update is called once per frame
	void Update () {
	//Move it und out of the screen "deactivate it"
			
		transform.Translate (Vector3.up * Time.deltaTime * scriptPlatform.speed * scriptPlatform.speedInc);
		if(transform.position.x <= -5.5f || transform.position.x >= 5.5f)
			Deactivation();
		}
		
	private void Deactivation()
	{
		gameObject.SetActiveRecursively(false);
		canShoot = true;
	}	
		
	void OnTriggerEnter(Collider other){	
		
		if(other.collider.tag == "enemy" ||other.collider.tag == "tree" ||other.collider.tag == "snowMan" ||other.collider.tag == "platform"){
	
			Deactivation();
		}
	}
	
}
