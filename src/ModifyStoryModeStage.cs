using UnityEngine;


/// <summary>
/// Moves the story stage by modifier, on Start if onStart is set.
/// </summary>
public class ModifyStoryModeStage : MonoBehaviour
{
	public int modifier;
	// Use this for initialization
	public bool onStart;


	void Start () {
		if (onStart) {
			modify();
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void modify()
	{
		Singletone<AnaliticsStoryMode>.instance.modify (modifier);
	}
}
