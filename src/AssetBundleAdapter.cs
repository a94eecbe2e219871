/*
 * Swaps character data loaded from asset bundles into UFE.config.characters and into the matching
 * Character under CharacterManager, which is found by character name. Textures become full-size
 * sprites pivoted at the centre, and every call reuses the same sprite field. Scene objects are
 * found by fixed hierarchy paths, so renaming any of them makes Find return null and the following
 * GetComponent call fails.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class AssetBundleAdapter : Singletone<AssetBundleAdapter> {

    public Sprite testImage;
    public string prefabPath = "Assets/PrefabTest/";
    public Image VistaDetalladaImage;
    Texture2D portrait;
    Character character;
    Sprite sprite;


    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void ChangeCharacterPrefab(int charIndex, AssetBundle bundle, string assetName)
    {
        // Replaces the prefab on the scene Character whose name matches the config entry; a
        // missing or wrongly typed asset leaves Prefab null.
        GameObject.Find("CharacterManager/" + UFE.config.characters[charIndex].characterName).GetComponent<Character>().Prefab = bundle.LoadAsset(assetName) as GameObject;
    }

    public void ChangeCharacterInfo(int charIndex, AssetBundle bundle, string assetName)
    {
        // The asset is loaded twice: once here only to log its name, then again for the config
        // slot.
        print(bundle.LoadAsset(assetName).name);
        // If the loaded asset is not a CharacterInfo, the cast stores null in this slot.
        UFE.config.characters[charIndex] = bundle.LoadAsset(assetName) as CharacterInfo;
    }
	
    public void ChangeCharacterPortraitWhenBuy(int charIndex, Texture2D portrait)
    {
        // The config texture is set first, and the character name used in the paths below comes
        // from the same entry.
        UFE.config.characters[charIndex].profilePictureBig = portrait;
        
        sprite = Sprite.Create(portrait, new Rect(0, 0, portrait.width, portrait.height), new Vector2(0.5f, 0.5f));

        GameObject.Find("CharacterManager/" + UFE.config.characters[charIndex].characterName).GetComponent<Character>().Portraits = sprite;
        GameObject.Find("CanvasGroup/Canvas/CreditsScreen(Clone)/PanelDetalleCarta/ImagenGrande/Card3/Mascara/Ilustracion").GetComponent<Image>().sprite = sprite;
        GameObject.Find("CanvasGroup/Canvas/CreditsScreen(Clone)/ScrollView/Grid/Image " + charIndex + "/Card3/Mascara/Ilustracion").GetComponent<Image>().sprite = sprite;
        // upgrade runs only after the new sprite is in both card images.
        GameObject.Find("ImagenGrande").GetComponent<Card>().upgrade();

    }

    /// <summary>
    /// Coroutine that applies one portrait per frame. Indexes and textures are paired by position,
    /// so portraits needs at least as many entries as charIndex.
    /// </summary>
    public IEnumerator ChangePortraitsFromDisk(int[]charIndex, Texture2D[] portraits)
    {   
        for (int i = 0; i < charIndex.Length; i++)
        {
            sprite = Sprite.Create(portraits[i], new Rect(0, 0, portraits[i].width, portraits[i].height), new Vector2(0.5f, 0.5f));
            GameObject.Find("CharacterManager/" + UFE.config.characters[charIndex[i]].characterName).GetComponent<Character>().Portraits = sprite;
            UFE.config.characters[charIndex[i]].profilePictureBig = portraits[i];
            // Yielding after each character spreads a long list over several frames.
            yield return null; 
        }
    }

    public void ChangePortraitFromVistaDetallada(Card c)
    {
        Singletone<VistaDetallada>.instance.mostrarVistaDetallada(c);
    }

    public void ChangePortraitDailyEvent(int charIndex, Texture2D portrait)
    {
        sprite = Sprite.Create(portrait, new Rect(0, 0, portrait.width, portrait.height), new Vector2(0.5f, 0.5f));
        // The illustration and the name text are filled before being enabled, so the card never
        // shows stale content.
        Image i = GameObject.Find("Canvas/Daily Event/CardHero(Clone)/FrontCard/Mask/Illustration").GetComponent<Image>();
        i.sprite = sprite;
        i.enabled = true; 
        GameObject.Find("CharacterManager/" + UFE.config.characters[charIndex].characterName).GetComponent<Character>().Portraits = sprite;
        Text t = GameObject.Find("Canvas/Daily Event/CardHero(Clone)/FrontCard/bgName/txtName").GetComponent<Text>();
        t.text = UFE.config.characters[charIndex].characterName; 
        t.enabled = true; 
       
    }
}
