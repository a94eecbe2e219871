using UnityEngine;

/// <summary>
/// Forces a mirrored x scale every frame, overriding any scale set elsewhere.
/// </summary>
public class FlipAnim : MonoBehaviour
{
	
	// Use this for initialization
	void Start()
	{
		
	}
	
	// Update is called once per frame
	void Update()
	{
		transform.localScale = new Vector3(-1, 1, 1);
	}
}
