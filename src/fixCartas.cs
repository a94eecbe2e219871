/*
 * Chooses a fixed rotation the first time the object's x moves from its Awake value, one for
 * moving left and another for moving right. It then forces that rotation every frame.
 */
using UnityEngine;

public class fixCartas : MonoBehaviour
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
				rotation = new Vector3 (306, 189, 263);
			}
			else
			{
				y_rotate = 180;
				rotation = new Vector3 (306, 177, 96);
			}
		}
	}
}
