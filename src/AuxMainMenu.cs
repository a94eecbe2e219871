using UnityEngine;

public class AuxMainMenu : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void DisableMainMenu () {
		gameObject.SetActive(false);
	}
	
	public void EnableMainMenu () {
		gameObject.SetActive(true);
	}
	
	/// <summary>
	/// Loads the DailyEvent scene by name, so that scene must be in the build settings.
	/// </summary>
	public void GoToDailyEvent () {
        Application.LoadLevel("DailyEvent");
	}
	
}
