using UnityEngine;

/// <summary>
/// Plays a sound when enabled and the train audio when an object tagged Train enters the trigger.
/// </summary>
public class TriggerActivation : MonoBehaviour
{

	public AudioSource train;
	public AudioClip trainSound;


	// Use this for initialization
	void OnEnable()
	{	
		train.PlayOneShot (trainSound);
	}
	
	// Update is called once per frame
	void Update()
	{
		
}

void OnTriggerEnter(Collider other)
{
	Debug.Log ("Triggered");
	if (other.tag == "Train")
	{
		Debug.Log ("Train hitted");
		train.Play();
	}
}

public void Test()
{
	
}
}
