/*
 * Scrolls a shield pickup upward and recycles it 180 units lower at a random x once it passes 15
 * units above the camera.
 */
using UnityEngine;

public class scriptGetShieldObject : MonoBehaviour {

	public Transform cameraObject;
		
	// Update is called once per frame
	void Update () {
	//Move Up	
		transform.Translate (Vector3.up * Time.deltaTime* scriptPlatform.speed* scriptPlatform.speedInc);
	//Recycling
		if(transform.position.y >= 15f + cameraObject.transform.position.y){
			RecycleObject();
		}
	}
	
	//RecycleShield
	public void RecycleObject() {
		transform.position = new Vector3(Random.Range(-3.4f, 3.4f), transform.position.y-180f, 0f);
	}

	void OnTriggerStay(Collider other){		
		if(other.gameObject.tag == "noObjectsArea"){
			// Inside a noObjectsArea, the shield is pushed down 3 units per physics step until
			// clear.
			transform.position = new Vector3(transform.position.x, transform.position.y -3f, transform.position.z);
		}
	}
}
