/*
 * Pre-creates a fixed pool of snowballs from a Resources prefab in Start, all inactive. Activation
 * then hands out the first inactive one. The pool is a static array shared by every instance.
 */
using UnityEngine;

public class scriptAmmoManager : MonoBehaviour {

	//This script takes care of ammoBullets and calls a function to check which one is active
	
	//Number of bullets
	public static int numbersToCreateAmmo = 1;
	public static GameObject[] ammoMesh; 
	
	// Use this for initialization
	void Start () {
		ammoMesh = new GameObject[numbersToCreateAmmo];
		InstantiateAmmo();
	}
	
	//Switches inactive bullet to active and calls a function to make it shoot
	public void Activation(){
			// If every bullet is active, nothing fires; with a pool of one, a new shot waits until
			// the first snowball deactivates.
			for(int i=0; i<numbersToCreateAmmo;i++){
				if(ammoMesh[i].active != true)
				{
					ammoMesh[i].GetComponent<scriptAmmo>().Activate();
					ammoMesh[i].SetActiveRecursively(true);
					return;
				}
			}
	}
	
	//Instansiates all bullets beforehand
	private void InstantiateAmmo(){
		for(int i=0; i<numbersToCreateAmmo;i++)
		{
			ammoMesh[i] = (GameObject)Instantiate(Resources.Load("Prefabs/prefabAmmo"));
			ammoMesh[i].SetActiveRecursively(false);
		}
	}	
}
