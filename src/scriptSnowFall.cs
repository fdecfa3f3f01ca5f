using UnityEngine;

public class scriptSnowFall : MonoBehaviour {
	
	public ParticleEmitter emitter1;
	
	// emitTime = amount => while this amount, particle must be simulated
	private float emitTime = 1;
	
	void Start ()
	{
		for(int i = 0; i < emitTime; i++)
		{
			emitter1.Simulate(2);
		}
	}
}
