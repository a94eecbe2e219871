using UnityEngine;

public class printHPPlayer : MonoBehaviour {

	// Use this for initialization
	void Start () {
    }
    void Update () {
    }
}
