/*
 * Fetches the bundle through Unity's cache, where a stored copy with the same version is reused.
 * It then loads AssetName as a GameObject asynchronously, unloads the bundle while keeping the
 * loaded assets, and disposes the request.
 */
using UnityEngine;
using System.Collections;

public class GetAssetBundle : MonoBehaviour 
{
	public string BundleURL = "C:/Users/Mibetia/Desktop/flashnatobundle.manifest";
	public string AssetName = "flashnatobundle";	
	public int version = 1;	
	private string progress;

	// Use this for initialization
	void Start () 
	{
		StartCoroutine(DownloadAndCache());
	}

	IEnumerator DownloadAndCache ()
	{
		WWW www = WWW.LoadFromCacheOrDownload(BundleURL, version);
		yield return www;

		AssetBundle bundle = www.assetBundle;
		AssetBundleRequest assetLoadRequest = bundle.LoadAssetAsync(AssetName, typeof(GameObject));
		yield return assetLoadRequest;

		GameObject obj = assetLoadRequest.asset as GameObject;
		bundle.Unload(false);
		www.Dispose();

	}
}
