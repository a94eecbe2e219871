/*
 * Cycles the attached Text through messages, one every delay seconds, forever. An empty list
 * leaves the text unchanged.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI; 


public class LoadingTextAnim : MonoBehaviour {
    private Text t;
    public float delay;
    public List<string> messages; 

	// Use this for initialization
	void Start () {
        t = GetComponent<Text>();
        StartCoroutine(loopText()); 
	}

    IEnumerator loopText()
    {   
        if (messages.Count < 1) //No tiene mensajes 
        {
            yield break;  
        }

        int i = 0;
        while (true)
        {
            // Wrapping uses a pass of its own: with two messages the text shows the first, the
            // second, holds one more delay, then shows the first again.
            if (i >= messages.Count) //Llego al final, vuelve al principio
            {
                i = 0;
            }
            else
            {
                t.text = messages[i];
                i++;
            }
            yield return new WaitForSeconds(delay);
        }
            
    }

}
