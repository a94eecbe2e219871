/*
 * Shows bowToDisable and hides backBow, unless an object named Game exists, in which case the two
 * are swapped.
 */
using UnityEngine;

public class DisableBow : MonoBehaviour {

	public GameObject bowToDisable;
	public GameObject backBow;
	
	// Use this for initialization
	void Start () {
	
		if(GameObject.Find("Game") != true)
		{
		bowToDisable.SetActive(true);
		backBow.SetActive(false);
		}
		else
		{
		bowToDisable.SetActive(false);
		backBow.SetActive(true);
		}
			
		} 
	
	
}
