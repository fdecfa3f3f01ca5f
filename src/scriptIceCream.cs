/*
 * Scrolls a treat upward with the world and recycles it 18 units lower at a random x when it rises
 * past the camera or leaves x ±3.35.
 */
using UnityEngine;

public class scriptIceCream : MonoBehaviour {

	GameObject cameraObject;
	
	void Awake() {
		// The scene needs an object tagged camera when this runs.
		cameraObject = GameObject.FindWithTag("camera");
	}
	
	// Update is called once per frame
	void Update () {
		//Move up
		transform.Translate (Vector3.up * Time.deltaTime* scriptPlatform.speed* scriptPlatform.speedInc);
		
		//recycling
		if(transform.position.y >= 15f + cameraObject.transform.position.y ||transform.position.x > 3.35f ||transform.position.x < -3.35){
			RecycleIceCream();
		}		
	}
	
	//Recycle it if it is not needed
	public void RecycleIceCream() { 
		transform.position = new Vector3(Random.Range(-3.35f, 3.35f), transform.position.y-18f, 0f);
	}
	
	void OnTriggerStay(Collider other){		
		if(other.gameObject.tag == "blockSafeArea" ||other.gameObject.tag == "ammoBox10SafeArea" ||other.gameObject.tag == "poison" || other.gameObject.tag == "getShieldSafe"){
			// Pushed 1 unit left per physics step while overlapping a reserved area; past -3.35,
			// Update recycles it.
			transform.position = new Vector3(transform.position.x -1f, transform.position.y, transform.position.z);
		}
	}
	
}
