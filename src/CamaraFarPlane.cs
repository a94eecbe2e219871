using UnityEngine;

public class CamaraFarPlane : MonoBehaviour {

	// Use this for initialization
	void Start () {
        // Extends the main camera's draw distance to 1000 units.
        Camera.main.farClipPlane = 1000;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
