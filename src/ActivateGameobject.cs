/*
 * Finds the object tagged IAPCanvas at start; Activate then shows its first child, and Deactivate
 * hides this object.
 */
using UnityEngine;

public class ActivateGameobject : MonoBehaviour {

    private GameObject iapCanvas;

	// Use this for initialization
	void Start () {
        iapCanvas = GameObject.FindGameObjectWithTag("IAPCanvas").gameObject;
	}
	
	public void Activate()
    {
        iapCanvas.transform.GetChild(0).gameObject.SetActive(true);
    }

    public void Deactivate()
    {
        gameObject.SetActive(false);
    }
}
