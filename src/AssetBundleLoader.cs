using UnityEngine;
using System.Collections;
using System; 

public class AssetBundleLoader : MonoBehaviour {

	public BundleType _bundleType;

	public string BundleURL;
    public string sceneBundleName;   
    public int version;
    public bool image; 
    public bool prefab;
    public string[] AssetName = new string[0];

	void Start () {

		// Only CACHED starts a download; any other type does nothing.
		switch (_bundleType) {
		case BundleType.CACHED:
			StartCoroutine (AssetDownloadAndCache());
			break;
		}
	}

	/// <summary>
	/// The same URL and version reuse the cached bundle; a new version is downloaded again.
	/// </summary>
	IEnumerator AssetDownloadAndCache(){

		float startTime = Time.realtimeSinceStartup;

		// Wait for the Caching system to be ready
		while (!Caching.ready)
			yield return null;

		// Load the AssetBundle file from Cache if it exists with the same version or download and store it in the cache
		
		using(WWW www = WWW.LoadFromCacheOrDownload(BundleURL, version)){
			yield return www;
			// A download error throws and ends the coroutine before the bundle is used.
			if (www.error != null) throw new Exception("WWW download had an error:" + www.error);
			AssetBundle bundle = www.assetBundle;
            // No name or an empty first name instantiates the main asset. Otherwise AssetName[0] is
            // the prefab name and AssetName[1] the image name, so image needs at least two entries.
            if (AssetName.Length == 0 || AssetName[0] == string.Empty) // Load the scene from the AssetBundle.
            {  
                Instantiate(bundle.mainAsset);
            }
            else
            {
                foreach (string asset in AssetName)
                {
                }
                if (image)
                {
                    Texture2D portrait = (Texture2D)bundle.LoadAsset(AssetName[1]);
                    print(portrait.name); 
                    // The portrait always goes to character slot 32.
                    Singletone<AssetBundleAdapter>.instance.ChangeCharacterPortraitWhenBuy(32, portrait);
                }  

                if (prefab)
                {   
                    Singletone<AssetBundleAdapter>.instance.ChangeCharacterPrefab(32, bundle, AssetName[0]);                  
                }
                
            } 
            
            // Unload(false) frees the bundle but keeps the loaded assets, such as the portrait, in
            // use.
            bundle.Unload(false);
			float elapsedTime = Time.realtimeSinceStartup - startTime;
			print(string.Format("Downloaded and instantiated in {0} s", elapsedTime));
		} // memory is freed from the web stream (www.Dispose() gets called implicitly)
	}


}
