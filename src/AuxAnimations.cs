using UnityEngine;

/// <summary>
/// Empty component: attaching it adds no behavior to the object.
/// </summary>
public class AuxAnimations : MonoBehaviour {
	


	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
}
