using UnityEngine;

public class scriptPoisonBottle : MonoBehaviour {
	
	public Transform cameraObject;
	public Transform otherBottle;
	private int doOnce;
	
	void Start () {
		Invoke("CreateAnother", 45f);
		if(doOnce == 1)
		{
			otherBottle.gameObject.SetActiveRecursively(false);
		}
	}
	
	void Update () 
	{
		transform.Translate(Vector3.up * Time.deltaTime * scriptPlatform.speed * scriptPlatform.speedInc);
		
		// if platform is outside of camera view => recycle platform
		if(transform.position.y >= 15f+cameraObject.transform.position.y
			|| transform.position.x > 3.35f || transform.position.x < -3.35)
		{
			Recycle();
		}
	}
	
	public void Recycle()
	{
		// Recycle platform by moving it to behind => new random physical x value
		transform.position = new Vector3(UnityEngine.Random.Range(-3.35f,3.35f), transform.position.y-60f, -0.1f);
	}
	
	void OnTriggerStay(Collider other)
	{
		//check that recyle does not startOnTriggerStay poison will not be inside of unwanted spaces
		if(other.gameObject.tag == "noObjectsArea"
			|| other.gameObject.tag == "ammoBox10SafeArea"
			|| other.gameObject.tag == "noObjectsAreaMovingPlat"
			|| other.gameObject.tag == "getShield")
		{
			transform.position = new Vector3(transform.position.x, transform.position.y-3, transform.position.z);
		}
	}
	
	void OnTriggerEnter(Collider other)
	{
		//check that recyle does not startOnTriggerEnter poison will not be inside of unwanted spaces
		if(other.gameObject.tag == "Player")
		{
			transform.position = new Vector2(10, transform.position.y);
		}
		if(other.gameObject.tag == "shield")
		{
			Recycle();
		}
	}
	
	void CreateAnother()
	{
		// only once createanother
		doOnce++;
		
		otherBottle.gameObject.transform.position = new Vector3(transform.position.x, transform.position.y - 69f, transform.position.z);
		otherBottle.gameObject.SetActiveRecursively(true);
	}
}
