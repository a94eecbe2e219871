/*
 * Fades a logo and a full-screen image through two colour gradients: one coroutine runs the
 * fade-in, the other waits a realtime delay and then runs the fade-out.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class SplashAnimation : MonoBehaviour
{
    public string nextSceneName;
    public Image fadeImage;
    public Image fadeLogo;

    public Gradient colorIn;
    public Gradient colorOut;

    public float waitVideoTime;
    public float fadeIn;
    public float fadeOut;

    IEnumerator InitScene()
    {
        float start = Time.time;
        float elapsed = 0;

        while (elapsed < fadeIn)
        {
            elapsed = Time.time - start;
            // Clamping keeps the gradient key within 0..1 when elapsed overshoots on the last
            // frame; for example, fadeIn 2 and elapsed 2.03 gives 1.
            float normalisedTime = Mathf.Clamp(elapsed / fadeIn, 0, 1);
            fadeLogo.color = colorIn.Evaluate(normalisedTime);
            fadeImage.color = colorIn.Evaluate(normalisedTime);
            yield return null;
        }

    }


    IEnumerator WaitToLoadScene()
    {
        // This wait ignores Time.timeScale, while the fade below uses scaled Time.time.
        yield return new WaitForSecondsRealtime(waitVideoTime);
        float start = Time.time;
        float elapsed = 0;

        while (elapsed < fadeOut)
        {
            elapsed = Time.time - start;
            float normalisedTime = Mathf.Clamp(elapsed / fadeOut, 0, 1);
            fadeLogo.color = colorOut.Evaluate(normalisedTime);
            fadeImage.color = colorOut.Evaluate(normalisedTime);
            yield return null;
        }



    }
}
