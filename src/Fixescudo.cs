/*
 * Fixes the rotation once the object's x first moves away from its Awake value, then forces that
 * rotation every frame. y_rotate only marks that a side was chosen, with -1 meaning none yet.
 */
using UnityEngine;

public class Fixescudo : MonoBehaviour
{
	MeshRenderer _renderer;
	float x_initial_position;
	Vector3 rotation;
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
			transform.eulerAngles = rotation;
		}
		else if (x_initial_position != transform.position.x)
		{
			if (x_initial_position > transform.position.x)
			{
				y_rotate = 0;
				rotation = new Vector3 (24, 180, 180);
			}
			else
			{
				y_rotate = 180;
				rotation = new Vector3 (24, 180, 180);
			}
		}
	}

}
