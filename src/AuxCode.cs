using UnityEngine;

/// <summary>
/// Must sit on an object that has a Camera; sets its far clip plane once at start.
/// </summary>
public class AuxCode : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
		// Aumentamos la distancia de dibujado de la cámara principal
		GetComponent<Camera>().farClipPlane = 1000f;
		
	}
	
	// Update is called once per frame
	void Update () {
	}
}
