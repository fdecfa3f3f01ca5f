using UnityEngine;

public class scriptPlatformMoving : MonoBehaviour {
	
	public Transform wallLeft;
	public Transform wallRight;
	
	private float moveSpeed = 1;
	
	// not allow platform to change direction constantly
	private bool allowedChangeDirection = true;
	
	private GameObject cameraObject;
	
	void Awake()
	{
		cameraObject = GameObject.FindWithTag("camera");
	}
	
	void Update()
	{
		transform.Translate(Vector3.up * Time.deltaTime * scriptPlatform.speed * scriptPlatform.speedInc);
		
		// if platform is outside of camera view => recycle platform
		if(transform.position.y >= 10f+cameraObject.transform.position.y)
		{
			Recycle();
		}
		
		// move platform on x axis 
		transform.Translate(Vector3.right * Time.deltaTime * moveSpeed);
		
		if((transform.position.x >= (wallRight.transform.position.x - 1.5f)) 
			|| (transform.position.x <= (wallLeft.transform.position.x + 1.5f)))
		{
			if(allowedChangeDirection)
			{
				// change moving direction
				moveSpeed = moveSpeed * -1;
				allowedChangeDirection = false;
				Invoke("AllowChangeDir", 2f);
			}
		}
	}
	
	void AllowChangeDir()
	{
		allowedChangeDirection = true;
	}
	
	void Recycle()
	{
		// Recycle platform by moving it to behind => new random physical x value
		transform.position = new Vector3(UnityEngine.Random.Range(-1f,1f), transform.position.y-18f, 0f);
	}
}
