/*
 * Shows a smoothed frame rate in textDisplay.
 */
using UnityEngine;
using UnityEngine.UI;

public class FPSDisplay : MonoBehaviour {

	float deltaTime = 0.0f;

    public Text textDisplay;
	
	
	
	

    void Update()
    {
        // Each frame moves the average 10% toward the latest frame time. For example, a 20 ms
        // frame raises a 10 ms average to 11 ms.
        deltaTime += (Time.deltaTime - deltaTime) * 0.1f;	

        float msec = deltaTime * 1000.0f;
        float fps = 1.0f / deltaTime;
        string text = string.Format("{1:0.} fps", msec, fps);

        textDisplay.text = text;
    }
	
}
