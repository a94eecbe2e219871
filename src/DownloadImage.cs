/*
 * Finds portrait PNGs named by character index in a DownloadedImages folder under the persistent
 * data path, loads them and passes them to AssetBundleAdapter, and downloads the ones that are
 * missing. Init scans the folder, starts the one-time FirstLoad pass when the "FirstLoad"
 * preference is absent, and always starts LoadFromDisk; FirstLoad, once done, sets that preference
 * and calls Init again. BeginDownload fetches one portrait from the inspector url array and routes
 * it by a mode number, while DownloadPortrait fetches from the text-file lines in
 * ReadFromText.splitData and reports a status code. IsLoading combines the loading flags, and
 * ShowLoadingPanel shows a panel during BeginDownload and FirstLoad.
 */
using System.Collections;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Networking;
using System.Collections.Generic;

public class DownloadImage : Singletone<DownloadImage>
{
    /// <summary>
    /// Lines of the text file loaded by ReadFromText, indexed by character index; taken afresh by
    /// Init and by each DownloadPortrait call.
    /// </summary>
    private string[] urls;
    private Texture2D portrait;
    private string imagePath;
    public GameObject loadingPanel;
    private GameObject loadingPanelInstance;

    private List<Character> chars;

    private LoginDiario login;

    [Header("Image URLs")]
    public string[] url = new string[0];
    private bool isLoadingStart;
    private bool isLoadingFirst;
    private bool isLoadingFromDisk;
    public bool isCheckingMissingImages;

    private int[] imageCharDownloadedList = new int[0];
    /// <summary>
    /// Indices of characters at level 3 or more, gathered by FirstLoad and kept parallel to
    /// unlockedCharsPortraits, entry for entry.
    /// </summary>
    private List<int> unlockedChars = new List<int>();
    private List<Texture2D> unlockedCharsPortraits = new List<Texture2D>();

    /// <summary>
    /// True while Init runs, while the first-load or disk-load coroutines are pending, or while
    /// isCheckingMissingImages is set from outside.
    /// </summary>
    public bool IsLoading
    {
        get { return isLoadingStart || isLoadingFirst || isLoadingFromDisk || isCheckingMissingImages; }
    }

    // Use this for initialization
    void Start()
    {
        Init();
    }

    public void Init()
    {
        // isLoadingStart covers only this synchronous method and is cleared at its end, once the
        // coroutines have been started.
        isLoadingStart = true;
        urls = ReadFromText.splitData;
        // A parent named with "Before" is blocked from skipping here, until BeginDownload or
        // RequestImage.LoadImage sets skippable back to true.
        if (transform.parent != null)
        {
            if (transform.parent.gameObject.name.Contains("Before"))
            {
                transform.parent.GetComponent<StoryModeTextureScreen>().skippable = false;
            }
        }


        imagePath = Application.persistentDataPath + "/DownloadedImages/";
        // Created up front so that GetFiles and the later WriteAllBytes calls have a folder to
        // work in.
        if (!Directory.Exists(imagePath))
        {
            Directory.CreateDirectory(imagePath);
        }
        DirectoryInfo di = new DirectoryInfo(imagePath);
        FileInfo[] rgFiles = di.GetFiles("*.png");
        // Every PNG must be named by its integer character index: 12.png gives 12, and int.Parse
        // throws on any other name.
        int[] imageCharDownloadedList = new int[rgFiles.Length];
        for (int i = 0; i < rgFiles.Length; i++)
        {
            imageCharDownloadedList[i] = int.Parse(rgFiles[i].Name.Replace(".png", string.Empty));
        }

        portrait = LoadImage(imagePath);

        // The first-run download pass starts only until it sets the "FirstLoad" preference;
        // LoadFromDisk below starts in either case, with the indices found on disk now.
        if (!PlayerPrefs.HasKey("FirstLoad"))
        {
            isLoadingFirst = true;
            StartCoroutine(FirstLoad(imageCharDownloadedList));
        }

        isLoadingFromDisk = true;
        StartCoroutine(LoadFromDisk(imageCharDownloadedList));

        isLoadingStart = false;
    }

    public void LoadFirstLoad()
    {
        StartCoroutine(FirstLoad(imageCharDownloadedList));
    }

    IEnumerator LoadFromDisk(int[] charIndex)
    {
        Texture2D[] portraits = new Texture2D[charIndex.Length];
        for (int i = 0; i < charIndex.Length; i++)
        {
            string url = "file://" + imagePath + charIndex[i] + ".png";
            WWW www = new WWW(url);
            yield return www;
            // A file that doesn't decode leaves Unity's 8x8 placeholder as that portrait.
            portraits[i] = new Texture2D(4, 4, TextureFormat.DXT5, false);
            portraits[i].name = charIndex[i].ToString();
            www.LoadImageIntoTexture(portraits[i]);
            www.Dispose();
        }

        Debug.Log("finished loading from disk");
        // Yielding on the nested coroutine keeps isLoadingFromDisk true until the adapter has
        // finished.
        yield return StartCoroutine(AssetBundleAdapter.instance.ChangePortraitsFromDisk(charIndex, portraits));
        isLoadingFromDisk = false;
    }

    public delegate void ImageDownloadedAction(int resultCode);
    /// <summary>
    /// Delivers a portrait for charIndex: from disk when the PNG exists; otherwise it downloads
    /// url[charIndex], saves it as a PNG and routes it by returnImage, with 0 going to
    /// ChangeCharacterPortraitWhenBuy, 1 to RequestImage.LoadImage and 2 to
    /// ChangePortraitDailyEvent.
    /// </summary>
    public IEnumerator BeginDownload(int charIndex, int returnImage)
    {
        string imagePath = Application.persistentDataPath + "/DownloadedImages/" + charIndex + ".png";
        print(imagePath);
        if (File.Exists(imagePath))
        {
            print("That character illustration already exists.");
            portrait = LoadImage(imagePath);
      
            // When the file is already on disk, RequestImage gets it for returnImage 1; otherwise the
            // target depends on whether a CardHero clone exists in the scene.
            if (returnImage == 1)
            {
                RequestImage.instance.LoadImage(portrait);
            }
            else if (!GameObject.Find("CardHero(Clone)"))
            {
                AssetBundleAdapter.instance.ChangeCharacterPortraitWhenBuy(charIndex, portrait);
            }

            else
            {
                AssetBundleAdapter.instance.ChangePortraitDailyEvent(charIndex, portrait);
            }
            yield break;
        }

        portrait = new Texture2D(4, 4, TextureFormat.DXT5, false);
        ShowLoadingPanel(true);

        print("Downloading...");
        while (true)
        {
            WWW www = new WWW(url[charIndex]);
            yield return www;
            portrait = new Texture2D(4, 4, TextureFormat.RGBA32, false);
            www.LoadImageIntoTexture(portrait);
            // A failed download or bytes that are no image leave the 8x8 placeholder: nothing is
            // saved or handed on.
            if (portrait.isBogus())
            {
                ShowLoadingPanel(false);
                yield break;
            }
            byte[] bytes = portrait.EncodeToPNG();

            File.WriteAllBytes(Application.persistentDataPath + "/DownloadedImages/" + charIndex + ".png", bytes);
            print("Character " + charIndex + " saved in " + Application.persistentDataPath + "/DownloadedImages/" + " successfully.");
            ShowLoadingPanel(false);

            // The download has been saved, so a "Before" screen that Init blocked may be skipped
            // again.
            if (transform.parent != null)
                if (transform.parent.gameObject.name.Contains("Before"))
                    transform.parent.GetComponent<StoryModeTextureScreen>().skippable = true;

            if (returnImage == 0)
            {
                AssetBundleAdapter.instance.ChangeCharacterPortraitWhenBuy(charIndex, portrait);
                yield break;
            }
            else if (returnImage == 1)
            {
                Debug.Log("Giving pic");
                RequestImage.instance.LoadImage(portrait);
                yield break;
            }
            else if (returnImage == 2)
            {
                AssetBundleAdapter.instance.ChangePortraitDailyEvent(charIndex, portrait);
                yield break;
            }
        }
    }

    /// <summary>
    /// Checks the same &lt;index&gt;.png path that the download methods write to.
    /// </summary>
    public bool ExistsPortraitInDisk(int characterId)
    {
        string filePath = Application.persistentDataPath + "/DownloadedImages/" + characterId + ".png";
        return File.Exists(filePath);
    }

    /// <summary>
    /// Passes 0 to the callback on success and 1 on a network failure, bytes that are no image or
    /// a write failure; nothing is passed to the adapter.
    /// </summary>
    public IEnumerator DownloadPortrait(int characterIndex, ImageDownloadedAction imageDownloadedCallback)
    {
		urls = ReadFromText.splitData;
		print("Charindex to download: " + characterIndex);
		print("Downloading... " + urls[characterIndex]);

		// 0 means success; each failure path sets 1, and the later steps check it and skip their
		// work.
		int statusCode = 0;
		string url = urls [characterIndex];
		// Trim strips whitespace, such as the '\r' that splitting a CRLF file on '\n' leaves at
		// the end of each line.
		url = url.Trim ();
		WWW www = new WWW (url);
		yield return www;

		if (www.error != null) {
			print ("there was error: " + www.error);
			print ("Downloading... " + url);

			statusCode = 1;
		} else {
			print ("no error");
		}

		Texture2D downloadedPortraitTexture = null;
		if (statusCode == 0) {
			downloadedPortraitTexture = new Texture2D (4, 4, TextureFormat.RGBA32, false);
			www.LoadImageIntoTexture (downloadedPortraitTexture);
			// Bytes that are no image leave the 8x8 placeholder: a failure, and nothing is saved.
			if (downloadedPortraitTexture.isBogus ()) {
				print ("no image at " + url);
				statusCode = 1;
			}
		}
		if (statusCode == 0) {
			byte[] bytes = downloadedPortraitTexture.EncodeToPNG ();

			string filePath = Application.persistentDataPath + "/DownloadedImages/" + characterIndex + ".png";
			// A write failure is caught and reported as status 1 instead of ending the coroutine
			// with an exception.
			try {
				File.WriteAllBytes (filePath, bytes);
			} catch (System.Exception e) {
				print (e.ToString());
				statusCode = 1;
			}
			if (statusCode == 0) {
				print ("Character portrait" + characterIndex + " saved in " + filePath + " successfully.");
			} else {
				print ("Problems saving Character portrait " + characterIndex + " in " + filePath);
			}
		}
		// The callback is optional; without one, the result is only printed.
		if (imageDownloadedCallback != null) {
			imageDownloadedCallback (statusCode);
		}
    }

    /// <summary>
    /// Returns null when no file exists at filePath; otherwise it decodes the bytes, and
    /// Texture2D.LoadImage resizes the 2x2 texture to the image size.
    /// </summary>
    private Texture2D LoadImage(string filePath)
    {
        Texture2D portraitTexture = null;
        if (File.Exists(filePath))
        {
            byte[] FileData = File.ReadAllBytes(filePath);
            portraitTexture = new Texture2D(2, 2);
            portraitTexture.LoadImage(FileData);
        }

        return portraitTexture;
    }

    /// <summary>
    /// Showing instantiates the inspector panel or, when none is set, the Resources "LoadingPanel"
    /// prefab, under the first child of the object named "Canvas"; hiding destroys the most recent
    /// instance. While DECardGenerator.onceController is true, every call hides.
    /// </summary>
    private void ShowLoadingPanel(bool show)
    {
        if (DECardGenerator.onceController)
            show = false;
        if (show)
        {
            if (loadingPanel == null)
            {
                Debug.Log("loadingPanel is null");
                loadingPanelInstance = Instantiate(Resources.Load("LoadingPanel")) as GameObject;
            }
            else
            {
                Debug.Log("loadingPanel isnt null");
                loadingPanelInstance = Instantiate(loadingPanel);
            }
            loadingPanelInstance.transform.SetParent(GameObject.Find("Canvas").transform.GetChild(0), false);
            loadingPanelInstance.transform.localRotation = Quaternion.identity;
            loadingPanelInstance.transform.localPosition = Vector3.zero;
            loadingPanelInstance.transform.localScale = new Vector3(2, 2, 2);

            // The panel's first child is shown only before the "FirstLoad" preference exists, that
            // is, during the first-run pass.
            if (!PlayerPrefs.HasKey("FirstLoad"))
            {
              loadingPanelInstance.transform.GetChild(0).gameObject.SetActive(true);
            }
            else
            {
             loadingPanelInstance.transform.GetChild(0).gameObject.SetActive(false);
            }

        }
        else
        {
            Destroy(loadingPanelInstance);
        }
    }

    /// <summary>
    /// Fetches the portrait of each unlocked character in turn and saves the valid ones. It then
    /// hands the whole list to the adapter and reruns Init, which skips this pass now that
    /// "FirstLoad" is set.
    /// </summary>
    IEnumerator FirstLoad(int[] imageChar)
    {
        chars = CharacterManager.instance.personajes;
        for (int i = 0; i < chars.Count; i++)
        {
            // Level 3 or more counts as unlocked, the same test that UpdateCharactersAvailable
            // applies.
            if (chars[i].level >= 3)
            {
                unlockedChars.Add(chars[i].index);
            }
        }
   
        for (int i=0;i<unlockedChars.Count;i++)
        {
            portrait = new Texture2D(4, 4, TextureFormat.DXT5, false);
            ShowLoadingPanel(true);

            print("Downloading...");

            WWW www = new WWW(url[unlockedChars[i]]);

            yield return www;

            portrait = new Texture2D(4, 4, TextureFormat.RGBA32, false);
            www.LoadImageIntoTexture(portrait);

            // Added before the check so the two lists stay parallel; a placeholder texture still
            // reaches the adapter for that index.
            unlockedCharsPortraits.Add(portrait);
            // A failed download or bytes that are no image leave the 8x8 placeholder: it is not
            // saved, so the portrait is fetched again at the next start.
            if (portrait.isBogus())
            {
                ShowLoadingPanel(false);
                continue;
            }
            byte[] bytes = portrait.EncodeToPNG();


            File.WriteAllBytes(Application.persistentDataPath + "/DownloadedImages/" + unlockedChars[i] + ".png", bytes);
            print("Character " + unlockedChars[i] + " saved in " + Application.persistentDataPath + "/DownloadedImages/" + " successfully.");
            ShowLoadingPanel(false);
        }
        // Started without waiting, so isLoadingFirst is cleared before the adapter has finished.
        StartCoroutine(AssetBundleAdapter.instance.ChangePortraitsFromDisk(unlockedChars.ToArray(),unlockedCharsPortraits.ToArray()));
        PlayerPrefs.SetInt("FirstLoad", 1);
        isLoadingFirst = false;
        Init();
    }

}
