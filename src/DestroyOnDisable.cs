/*
 * Destroys its own object whenever it is disabled, so deactivation is permanent.
 */
using UnityEngine;

public class DestroyOnDisable : MonoBehaviour {

	void OnDisable () {
        Destroy(gameObject); 
	}

}
