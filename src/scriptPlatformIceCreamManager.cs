using UnityEngine;

public class scriptPlatformIceCreamManager : MonoBehaviour {
	
	// PLATFORMS
	// platforms object
	public Transform prefabPlatform;
	// amount of platforms
	public int numberOfPlatforms;
	// start position of platform that goes to top most left
	public Vector3 startPositionPlatform;
	// next position is not start platform
	private Vector3 nextPositionPlatform;
	// adjusting gaps between platforms
	public float spaceAmountPlatform;
	
	// ICE CREAMS
	public Transform prefabIceCream;
	public int numberOfIceCreams;
	public Vector3 startPositionIceCream;
	private Vector3 nextPositionIceCream;
	public float spaceAmountIceCream;
	
	void Start ()
	{
		// start position is not declared to Platform position so that the function can work
		nextPositionPlatform = startPositionPlatform;

		// platform creation duplicates while amount wanted
		for (int i = 0; i < numberOfPlatforms; i ++)
		{
			Transform platform =  (Transform) Instantiate(prefabPlatform);
			platform.localPosition = nextPositionPlatform;
			// random x -position for physically down going platforms
			nextPositionPlatform.x = UnityEngine.Random.Range(-2.75f, 2.75f);
			// name and adjust for next platform position => not overlay each other
			nextPositionPlatform.y -=  (platform.localScale.y + spaceAmountPlatform);
		}
		
		//same for ice cream objects
		nextPositionIceCream = startPositionIceCream;
		
		for (int i = 0; i < numberOfIceCreams; i ++)
		{
			Transform iceCream =  (Transform) Instantiate(prefabIceCream);
			iceCream.localPosition = nextPositionIceCream;
			// random x -position for physically down going ice creams
			nextPositionIceCream.x = UnityEngine.Random.Range(-3.35f, 3.35f);
			// name and adjust for next ice cream position => not overlay each other
			nextPositionIceCream.y -=  (iceCream.localScale.y + spaceAmountIceCream);
		}
	}
}
