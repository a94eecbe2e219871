using UnityEngine;

public class FixArrowRotation : MonoBehaviour {

	public bool arrowDown = false;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Reapplied every frame, so the pitch stays pinned at ±5° whatever else rotates the arrow.
		if(arrowDown)
		{
		transform.localEulerAngles = new Vector3(5,90,0);
		}
		else
		{
		transform.localEulerAngles = new Vector3(-5,90,0);
		}
	}
}
