using UnityEngine;

/// <summary>
/// Reports a story-mode loss when this object starts.
/// </summary>
public class AnaliticsSendLose : MonoBehaviour
{
	// Use this for initialization
	void Start () {
		Singletone<AnaliticsStoryMode>.instance.SendLost ();
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
