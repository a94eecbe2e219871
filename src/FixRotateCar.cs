/*
 * Hides the mesh until x first changes, then keeps the facing locked: leftward movement gives y 0,
 * rightward y 180, with x -90 reapplied every frame.
 */
using UnityEngine;

public class FixRotateCar : MonoBehaviour {

	MeshRenderer _renderer;
	float x_initial_position;
	float y_rotate = -1;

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
			this.transform.eulerAngles = new Vector3(-90, y_rotate, 0);
		}
		else
		if (x_initial_position != this.transform.position.x) {
			if(x_initial_position > this.transform.position.x){
				y_rotate = 0;
			}
			else{
				y_rotate = 180;
			}
			_renderer.enabled = true; 
		}
		
	}
}
