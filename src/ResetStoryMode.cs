using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Resets UFE story mode every time this object is enabled.
/// </summary>
public class ResetStoryMode : MonoBehaviour {

	// Use this for initialization
	void OnEnable () {
		UFE.ResetStoryMode ();
	}

}
