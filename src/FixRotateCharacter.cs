/*
 * Hides the skinned mesh until the object's x first changes. It then locks the facing, y 0 for
 * leftward and y 180 for rightward movement, and reapplies it with x -90 every frame.
 */
using UnityEngine;

public class FixRotateCharacter : MonoBehaviour {
	SkinnedMeshRenderer _renderer;
	float x_initial_position;
	float y_rotate = -1;

	void Awake()
	{
		_renderer = GetComponent<SkinnedMeshRenderer>();
		_renderer.enabled = false ;
		x_initial_position = this.transform.position.x;
	}
	void Start(){
		
	}
	void Update () {
            // -1 means that no direction has been chosen yet.
            if (y_rotate != -1)
        {
			this.transform.eulerAngles = new Vector3(-90, y_rotate, 0);
        }
        else
        if (x_initial_position != this.transform.position.x)
            {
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
