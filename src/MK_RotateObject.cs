using UnityEngine;




/// <summary>
/// Turns the object by speed degrees about Y each frame, with no deltaTime scaling.
/// </summary>
public class MK_RotateObject : MonoBehaviour 
{



	public float speed;

	// Update is called once per frame
	void Update () {
			
		transform.Rotate(new Vector3(0,speed,0));
		
	}
}
