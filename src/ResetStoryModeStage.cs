using UnityEngine;

/// <summary>
/// Sets the story stage back to 0 when this object starts.
/// </summary>
public class ResetStoryModeStage : MonoBehaviour {

	// Use this for initialization
	void Start () {
		Singletone<AnaliticsStoryMode>.instance.stage = 0;
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
