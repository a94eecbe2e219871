/*
 * At Start, either makes the parent Canvas a screen-space overlay, or puts it in world space
 * rendered by the main camera, after placing that camera at (0, 1, -10), turned 7 degrees about x,
 * with a 60 degree field of view.
 */
using UnityEngine;

public class SetCanvasNotOverlay : MonoBehaviour {

    public bool overlay;

    // Use this for initialization
    void Start ()
    {
        if (overlay)
        {
            transform.parent.GetComponent<Canvas>().renderMode = RenderMode.ScreenSpaceOverlay;
        }
        else
        {
            Camera.main.transform.position = new Vector3(0, 1, -10);
            Camera.main.transform.eulerAngles = new Vector3(7, 0 , 0);
            Camera.main.fieldOfView = 60;

            transform.parent.GetComponent<Canvas>().renderMode = RenderMode.WorldSpace;
            transform.parent.GetComponent<Canvas>().worldCamera = Camera.main;

        }
    }
	
	// Update is called once per frame
	void Update ()
    {

    }
}
