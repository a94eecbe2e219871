using UnityEngine;

/// <summary>
/// Empty component: it has no effect at runtime.
/// </summary>
public class FixOutOfLimits : MonoBehaviour {

	

	// Use this for initialization
	void Start () {
	
		
		
	}
	
	// Update is called once per frame
	void Update () {

	}
}
