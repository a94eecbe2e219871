/*
 * A Unity component whose enable and disable hooks run no code.
 */
using UnityEngine;
using UnityEngine.UI;


public class HideControlsWhileEnabled : MonoBehaviour {
    public void OnEnable () {
    }

    public void OnDisable () {
    }
}
