using UnityEngine;

/// <summary>
/// Keeps this object pointing straight down the x axis at 90 degrees every frame.
/// </summary>
public class fixRotateRayo : MonoBehaviour
{
	// Use this for initialization
	void Start()
	{
		
	}
	
	// Update is called once per frame
	void Update()
	{
		transform.eulerAngles = new Vector3(90, 0, 0);
	}
}
