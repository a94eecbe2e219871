using UnityEngine;

/// <summary>
/// Sends a screen hit named name, on Start if onStart is set.
/// </summary>
public class AnaliticsCustomEventMibetia : MonoBehaviour
{
	public bool onStart;
	public string name;
	// Use this for initialization
	void Start () {
		if (onStart) {
			SendEvent();
		}
	}
	
	public void SendEvent ()
	{
		Analytics.gua.sendAppScreenHit (name);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
