/*
 * Keeps the mesh hidden until the object's x first changes. It then fixes one of two rotations
 * from that direction and reapplies it every frame.
 */
using UnityEngine;

public class FixRotateAxe : MonoBehaviour {
	MeshRenderer _renderer;
	float x_initial_position;
	float y_rotate = -1;
	Vector3 rotation;

	void Awake()
	{
		_renderer = GetComponent<MeshRenderer>();
		_renderer.enabled = false ;
		x_initial_position = this.transform.position.x;
	}
	void Start(){
	}
	void Update () {
		// -1 means that no direction has been chosen yet.
		if (y_rotate != -1) {
			this.transform.eulerAngles = rotation;
		}
		else
			if (x_initial_position != this.transform.position.x) {
				if(x_initial_position > this.transform.position.x){
					y_rotate = 0;
					rotation = new Vector3(0, 270, 90);
				}
				else{
					y_rotate = 180;
					rotation = new Vector3(0, 90, 270);
				}
				_renderer.enabled = true; 
			}

	}
}
