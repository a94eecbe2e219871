using UnityEngine;

public class DummyActivator : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
		// Turns on the trail for every CalcSpeed, because the flag is static.
		CalcSpeed.activateTrail = true;
		
	}
	
}
