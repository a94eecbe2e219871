using UnityEngine;

public class AjustarVida : MonoBehaviour {

	// Use this for initialization
	void Start () {
        // Sets both fighters' life points for the coming fight from their levels and the
        // difficulty.
        Singletone<DificultadManager>.instance.ajustarVidas();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
