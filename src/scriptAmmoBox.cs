/*
 * Scrolls an ammo pickup upward with the world and recycles it far below once it passes 15 units
 * above the camera or strays outside x ±3.35.
 */
using UnityEngine;

public class scriptAmmoBox : MonoBehaviour {
	
	public Transform cameraObject;
	

	// Update is called once per frame
	void Update () {
		transform.Translate (Vector3.up * Time.deltaTime* scriptPlatform.speed* scriptPlatform.speedInc);
		//recycling
		if(transform.position.y >= 15f + cameraObject.transform.position.y ||transform.position.x > 3.35f ||transform.position.x < -3.35){
			Recycle();
		}		
	}

	//Recycle object if it goes off the screen
	public void Recycle() {
		// Drops the box 99 units lower and picks a new random x inside the play width.
		transform.position = new Vector3(Random.Range(-3.35f, 3.35f), transform.position.y-99f, -.1f);
	}
	
	void OnTriggerEnter(Collider other){
		//Move the box off the screen after the player picked it up
		if(other.gameObject.tag == "Player"){
			// x 10 exceeds 3.35, so the next Update recycles the box.
			transform.position = new Vector2(10f ,transform.position.y);
		}
	}
	
	void OnTriggerStay(Collider other){		
		if(other.gameObject.tag == "noObjectsArea" ||other.gameObject.tag == "getShield" ||other.gameObject.tag == "noObjectsAreaMovingPlat"){
			// Steps down 3 units per physics step while overlapping a reserved area, until clear.
			transform.position = new Vector3(transform.position.x, transform.position.y -3f, transform.position.z);
		}
	}
}
