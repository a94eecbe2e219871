using UnityEngine;

/// <summary>
/// Reports a story-mode win when this object starts.
/// </summary>
public class AnaliticsSendWin : MonoBehaviour
{
	// Use this for initialization
	void Start () {
		Singletone<AnaliticsStoryMode>.instance.SendWin ();
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
