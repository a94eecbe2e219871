/*
 * Runs the splash as chained coroutines. The logo and backdrop fade along colorIn for fadeIn
 * seconds and then hold for waitVideoTime real seconds. They fade along colorOut for fadeOut
 * seconds, and after another time seconds the scene loads.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class SplashController : MonoBehaviour
{
	public int time;
	public string scene;

	public Image fadeImage;
	public Image fadeLogo;

	public Gradient colorIn;
	public Gradient colorOut;

	public float waitVideoTime;
	public float fadeIn;
	public float fadeOut;


	public void Awake()
	{
		StartCoroutine( "InitScene" );
	}

	IEnumerator InitScene()
	{
		
		float start = Time.time, elapsed = 0f;
		while( elapsed < fadeIn )
		{
			elapsed = Time.time - start;
			// Clamping keeps the last step at the gradient's end: with fadeIn 2, a frame at 2.03
			// seconds evaluates 1. A fadeIn of 0 skips the loop and sets no colour.
			float normalisedTime = Mathf.Clamp( elapsed / fadeIn, 0f, 1f );
			fadeLogo.color = colorIn.Evaluate( normalisedTime );

			fadeImage.color = colorIn.Evaluate( normalisedTime );
			yield return null;
		}
		StartCoroutine( "WaitToLoadScene" );
	}

	IEnumerator WaitToLoadScene()
	{
		yield return new WaitForSecondsRealtime (waitVideoTime);

		float start = Time.time, elapsed = 0f;
		while( elapsed < fadeOut )
		{
			elapsed = Time.time - start;
			float normalisedTime = Mathf.Clamp( elapsed / fadeOut, 0f, 1f );
			fadeLogo.color = colorOut.Evaluate( normalisedTime );

			fadeImage.color = colorOut.Evaluate( normalisedTime );

			yield return null;
		}
		StartCoroutine( "WaitAndLoad", time );

	}


	IEnumerator WaitAndLoad(float time)
	{
		yield return new WaitForSeconds( time );
		Application.LoadLevel(scene);
	}

}
