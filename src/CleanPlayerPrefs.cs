using UnityEngine;

public class CleanPlayerPrefs : MonoBehaviour {

	// Use this for initialization
	void Start () {
        // Erases all saved prefs, including the daily login flags, the language choice and
        // FIRST_RUN.
        PlayerPrefs.DeleteAll();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
