using UnityEngine;

public class TutorialSoulstones : MonoBehaviour {

	public GameObject toShow;
	// Use this for initialization
	void Start () {
		// Shows the panel once; any stored value other than "no", the empty default included,
		// counts as not yet seen.
		if (PlayerPrefs.GetString ("TUTORIAL_SOULSTONES") != "no") {
			toShow.SetActive (true);
			PlayerPrefs.SetString ("TUTORIAL_SOULSTONES", "no");
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
