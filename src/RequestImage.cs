/*
 * Puts the large portrait of character charIndex on this object's Image. It uses the saved PNG
 * when one exists and otherwise calls DownloadImage.BeginDownload in mode 1, which calls LoadImage
 * back. Start does this only when no "CardHero(Clone)" object is in the scene. DownloadOnDemand
 * does the same for any index but sends the texture to AssetBundleAdapter.ChangePortraitDailyEvent
 * instead.
 */
using System.Collections;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

public class RequestImage : Singletone<RequestImage>
{
    public int charIndex;
    private Sprite sprite;

    private IEnumerator Start()
    {
		if (!GameObject.Find ("CardHero(Clone)")) {
            string url = Application.persistentDataPath + "/DownloadedImages/" + charIndex + ".png";
            if (!File.Exists(url))
            {
                Debug.Log("Requesting pic");
                StartCoroutine(DownloadImage.instance.BeginDownload(charIndex, 1));
            }
            else
            {
                Debug.Log("Loading from disk");
                WWW www = new WWW("file://" + url);
                yield return www;
                Texture2D portrait = new Texture2D(4, 4, TextureFormat.DXT5, false);
                portrait.name = charIndex.ToString();
                www.LoadImageIntoTexture(portrait);
                LoadImage(portrait);
            }
        }
    }

    /// <summary>
    /// Stores the texture as the character's big profile picture, wraps the whole texture in a
    /// sprite with a centred pivot, and enables the Image. It also lets a "Before" parent screen be
    /// skipped again, undoing the block set in DownloadImage.Init.
    /// </summary>
    public void LoadImage(Texture2D portrait)
    {
        Debug.Log("Placing pic");
        UFE.config.characters[charIndex].profilePictureBig = portrait;

        sprite = Sprite.Create(portrait, new Rect(0, 0, portrait.width, portrait.height),
            new Vector2(.5f, .5f));
        gameObject.GetComponent<Image>().enabled = true;
        gameObject.GetComponent<Image>().sprite = sprite;
		if(transform.parent.gameObject.name.Contains("Before"))
		{
			transform.parent.GetComponent<StoryModeTextureScreen>().skippable = true;
		}
    }

    public IEnumerator DownloadOnDemand(int characterToDownload)
    {
        // Starts DownloadImage's first-load pass on every call, alongside the single portrait
        // handled below.
        DownloadImage.instance.LoadFirstLoad();
        string url = Application.persistentDataPath + "/DownloadedImages/" + characterToDownload + ".png";
        if (!File.Exists(url))
        {
            Debug.Log("Requesting pic");
            // Mode 2 sends the result to the daily event handler, not to LoadImage, as the disk
            // branch below does.
            StartCoroutine(DownloadImage.instance.BeginDownload(characterToDownload, 2));
        }
        else
        {
            Debug.Log("Loading from disk");
            WWW www = new WWW("file://" + url);
            yield return www;
            Texture2D portrait = new Texture2D(4, 4, TextureFormat.DXT5, false);
            portrait.name = characterToDownload.ToString();
            www.LoadImageIntoTexture(portrait);
            AssetBundleAdapter.instance.ChangePortraitDailyEvent(characterToDownload, portrait);
        }
    }
}
