using UnityEngine;
using System;
using System.Collections;

/// <summary>
/// Waits for the cache, downloads a bundle by version and instantiates one asset from it.
/// </summary>
public class CachingLoadExample : MonoBehaviour 
{
	public string BundleURL;
	public string AssetName;
	public int version;
	// Use this for initialization
	void Start () 
	{
		StartCoroutine(DownloadAndCache ());
	}
	
	IEnumerator DownloadAndCache ()
	{
		//Wait for the Caching system to be ready
		while (!Caching.ready)
		{
			yield return null;
		}

		// Start a download of the given URL
		using (WWW www = WWW.LoadFromCacheOrDownload (BundleURL, version))
		{
			// Wait for download to complete
			yield return www;
			
			// Handle errors
			if (www.error != null)
			{
				// The error is thrown inside the coroutine, which ends it there.
				throw new Exception("WWW download had an error:" + www.error);
			}
			
			// Load and retrieve the AssetBundle
			AssetBundle bundle = www.assetBundle;
			
			// An empty AssetName uses the bundle's main asset.
			if (AssetName == string.Empty)
			{
				Instantiate(bundle.mainAsset);
			}
			else
			{
				Instantiate(bundle.LoadAsset(AssetName));
			}
			
			// "Unload" the AssetBundle. You must unload all AssetBundles.
			bundle.Unload (false);
		}
	}
}
