/*
 * Turns the object sideways the first time it moves: moving left sets a yaw of −90 and moving
 * right sets 90. The renderer is switched on, and that yaw is forced every frame from then on.
 */
using UnityEngine;

public class FixPeluche : MonoBehaviour
{
	public SkinnedMeshRenderer _renderer;

	float x_initial_position;
	float y_rotate = -1;

	// Use this for initialization
	void Awake()
	{
		x_initial_position = transform.position.x;
	}
	
	void Start()
	{
	}
	
	// Update is called once per frame
	void Update()
	{
		if (y_rotate != -1)
		{
			transform.eulerAngles = new Vector3(0, y_rotate, 0);
		}
		else if (x_initial_position != transform.position.x)
		{
			if (x_initial_position > transform.position.x)
			{
				y_rotate = -90;
			}
			else
			{
				y_rotate = 90;
			}
			_renderer.enabled = true;
		}
	}
}
