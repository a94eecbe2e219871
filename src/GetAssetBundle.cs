using UnityEngine;
using System.Collections;

/// <summary>
/// Downloads an asset bundle through the cache, loads one prefab from it, then unloads the bundle.
/// </summary>
public class GetAssetBundle : MonoBehaviour 
{
	public string BundleURL = "C:/Users/Mibetia/Desktop/flashnatobundle.manifest";
	public string AssetName;	
	public int version;	
	private string progress;

	// Use this for initialization
	void Start () 
	{
		StartCoroutine(DownloadAndCache());
	}

	IEnumerator DownloadAndCache ()
	{
		// The cache version passed is always 1; the version field is not used here.
		WWW www = WWW.LoadFromCacheOrDownload(BundleURL, 1);
		yield return www;

		AssetBundle bundle = www.assetBundle;
		AssetBundleRequest assetLoadRequest = bundle.LoadAssetAsync("flashnatobundle", typeof(GameObject));
		yield return assetLoadRequest;

		GameObject obj = assetLoadRequest.asset as GameObject;
		// Unloading with false keeps the assets already loaded from the bundle.
		bundle.Unload(false);
		www.Dispose();

	}
}
