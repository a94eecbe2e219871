/*
 * Starts loading the TrainingRoom scene asynchronously and shows its progress each frame on a
 * slider and a percentage text.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LoadTrainingRoom : MonoBehaviour {

    AsyncOperation async;
    public Slider progress;
    public Text t;

    IEnumerator Start()
    {
        async = Application.LoadLevelAsync("TrainingRoom");
        yield return async;
        print("Loading complete");
    }
    
    // Update is called once per frame
    void Update () {
        progress.value = async.progress;
        // Example: a progress of 0.45 shows as 45.00.
        t.text = (async.progress * 100).ToString("F2");
    }
}
