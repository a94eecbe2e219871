using UnityEngine;

public class FixPCShadows : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
		
		
		Light directionalLight = GetComponentInChildren<Light>();
		// Rotate is relative, so this adds 40 and 200 degrees to whatever rotation the light has
		// in the scene.
		directionalLight.transform.Rotate(40,200,0);
		directionalLight.shadows = LightShadows.Hard;
		directionalLight.intensity = 0.85f;
		
		}
	
	// Update is called once per frame
	void Update () {
	
	}
}
