/*
 * Floats a score popup upward at twice platform speed, then destroys it.
 */
using UnityEngine;

public class scriptScoreTextEffect : MonoBehaviour 
{
	private float textSpeed = 2;
	
	void Awake()
	{
		// Invoking "Destroy" by name reaches the parameterless method below.
		Invoke("Destroy", 0.7f);
	}
	
	void Update()
	{
		transform.Translate(Vector3.up * Time.deltaTime * scriptPlatform.speed * scriptPlatform.speedInc * textSpeed);	
	}
	
	void Destroy()
	{
		Destroy(gameObject);
	}
}
