using UnityEngine;
using System;

// Script is added to Platform Child game objects ( one platform of many ) 

public class scriptPlatform : MonoBehaviour {

	
	private GameObject cameraObject;
	
	void Awake()
	{
		// find main camera in game loaded ( for use in if statements of Update())
		cameraObject = GameObject.FindWithTag("camera");
		
		speed = 1;
		speedInc = 1.75f;
		
		// increases speed over time, from the first platform alone
		if(FindObjectsOfType(typeof(scriptPlatform)).Length == 1)
			InvokeRepeating("SpeedIncreasing", 0, 0.1f);
	}
	
	public static float speed = 1f;
	public static float speedInc = 1.75f;
	
	void Update () 
	{
		// translate this game object up by speed wanted and speed increase wanted 
		transform.Translate(Vector3.up * Time.deltaTime * speed * speedInc);
		
		// if platform is outside of camera view => recycle platform
		if(transform.position.y >= 10f+cameraObject.transform.position.y)
		{
			Recycle();
		}
	}
	
	void Recycle()
	{
		// Recycle platform by moving it to behind => new random physical x value
		transform.position = new Vector3(UnityEngine.Random.Range(-2.75f,2.75f), transform.position.y-18f, 0f);
	}
	
	void SpeedIncreasing()
	{
		// increases the "speed increase" time for game => game goes harder in time
		speedInc += 0.0003f;
	}
}
