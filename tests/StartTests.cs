/*
 * The tests play the start flow from the language scene, or from Start itself, and check heroes'
 * levels, PlayerPrefs, the scene reached and portrait files under data. Portraits are served as
 * file URLs from data/web (Web) and saved to data/DownloadedImages (Disk). The PNG width tells
 * which copy a hero shows. Hero(i) looks characters up by the names in Scenes.Heroes.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The language pick, the first-run tutorial, the returning start with its portraits, the flag.</summary>
public class StartTests : HostTest
{
	string Disk(int i) { return Path.Combine(data, "DownloadedImages", i + ".png"); }
	string Web(int i) { return Path.Combine(data, "web", i + ".png"); }

	static void Png(string path, int width, int height)
	{
		Directory.CreateDirectory(Path.GetDirectoryName(path));
		File.WriteAllBytes(path, new Texture2D(width, height).EncodeToPNG());
	}

	/// <summary>Every hero's portrait URL is a file in the data folder's web folder.</summary>
	void Serve()
	{
		string[] urls = new string[Scenes.Heroes.Length];
		for (int i = 0; i < urls.Length; i++) urls[i] = "file://" + Web(i);
		ReadFromText.splitData = urls;
		// The same URL list goes to both ReadFromText.splitData and the scene's DownloadImage.
		Host.Find("Managers/DownloadImage").GetComponent<DownloadImage>().url = urls;
	}

	static Character Hero(int i)
	{
		return Host.Find("Managers/CharacterManager/" + Scenes.Heroes[i]).GetComponent<Character>();
	}

	/// <summary>A player whose first run is done: the language scene loads Start, then the hub.</summary>
	void ReturningStart(params string[] levelThree)
	{
		foreach (string hero in levelThree) PlayerPrefs.SetInt(hero + "NivelPersonaje", 3);
		ReturningPlayer();
		Host.Step();
		// Serve looks up Managers/DownloadImage, so it is called only after the step that loads
		// the scene.
		Serve();
		RunUnhung(2);
		Assert.Equal("LoadingAsync", Application.loadedLevelName);
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void FirstRunPicksTheLanguageThenTheTutorialGivesOneHero()
	{
		// Seeding fixes which three tutorial heroes are offered.
		Random.InitState(3);
		Scenes.Register();
		Host.Load("SeleccionIdioma");
		Host.Step();
		GameObject picker = Host.Find("Canvas/SelectorIdioma");
		picker.GetComponent<setIdioma>().set(1);
		Host.Run(2);
		Assert.False(picker);
		Assert.Equal(1, PlayerPrefs.GetInt("key_idioma"));
		Assert.Equal("Start", Application.loadedLevelName);
		TutorialManager t = Host.Find("Canvas/Tutorial").GetComponent<TutorialManager>();
		// The first three tutorial phases start active. next(true) turns on the fourth.
		Assert.Equal(new[] { true, true, true, false, false }, t.Fases.ConvertAll(f => f.activeSelf));
		t.next(true);
		Assert.True(t.Fases[3].activeSelf);
		t.pickEarth(false);
		t.pickGood(false);
		t.showPickAHero();
		Host.Step();
		Assert.True(t.PickAHeroPanel.activeSelf);
		Assert.Equal(3, t.TutorialHeroes.Count);
		foreach (Character c in t.TutorialHeroes)
		{
			// With earth and good both picked false, every offered hero must be neither Earth nor
			// Good, and its prefab must be in the scene.
			Assert.False(c.Earth || c.Good);
			Assert.NotNull(Host.Find(c.Prefab.name + "(Clone)"));
		}
		Character picked = t.TutorialHeroes[1], other = t.TutorialHeroes[0];
		t.pickHeroe(1);
		// Only the first pick counts. Hero 1 reaches level 3, and hero 0 stays at 0.
		t.pickHeroe(0);
		Host.Run(2);
		Assert.Equal(3, picked.level);
		Assert.Equal(3, PlayerPrefs.GetInt(picked.gameObject.name + "NivelPersonaje"));
		Assert.Equal(0, other.level);
		Assert.Equal("no", PlayerPrefs.GetString("FIRST_RUN"));
		Assert.Equal("LoadingAsync", Application.loadedLevelName);
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void ReturningStartGoesToTheHubAndFetchesMissingPortraits()
	{
		Png(Web(0), 2, 3);
		Png(Web(1), 2, 3);
		// Gema's portrait is on disk already and not served: it is not fetched again. Cobre's on disk
		// is no image: it shows Unity's placeholder.
		Png(Disk(6), 5, 5);
		File.WriteAllText(Disk(2), "no image");
		ReturningStart("Ares", "Brisa", "Cobre", "Gema");
		// The file that is not an image gives the 8-pixel-wide placeholder.
		Assert.Equal(8, Hero(2).Portraits.texture.width);
		foreach (int i in new[] { 0, 1, 6 })
		{
			Assert.True(File.Exists(Disk(i)));
			Texture2D portrait = Hero(i).Portraits.texture;
			// Ares and Brisa come from the web at width 2. Gema stays at width 5 from disk, and
			// each texture is also shared with its CharacterInfo.
			Assert.Equal(i == 6 ? 5 : 2, portrait.width);
			Assert.Same(portrait, UFE.config.characters[i].profilePictureBig);
		}
	}

	[Fact]
	public void AFailedPortraitStopsTheChainWithoutACrash()
	{
		// Brisa's URL gives no image, so Cobre's, though served, is not fetched; Ares's, fetched
		// before, is shown.
		Png(Web(0), 2, 3);
		File.WriteAllText(Web(1), "no image");
		Png(Web(2), 2, 3);
		ReturningStart("Ares", "Brisa", "Cobre");
		Assert.Equal(2, Hero(0).Portraits.texture.width);
		Assert.False(File.Exists(Disk(1)));
		Assert.False(File.Exists(Disk(2)));
		// Cobre, after the failed Brisa, has neither a file nor a portrait.
		Assert.Null(Hero(2).Portraits);
	}

	[Fact]
	public void WithoutFirstLoadEveryHeroAtLevel3IsFetchedUnderTheLoadingPanel()
	{
		// Brisa's URL fails: nothing is saved for her, and the panel goes all the same.
		Png(Web(0), 2, 3);
		PlayerPrefs.SetInt("AresNivelPersonaje", 3);
		PlayerPrefs.SetInt("BrisaNivelPersonaje", 3);
		Scenes.Register();
		Host.Load("Start");
		Serve();
		Host.Step();
		// Loading Start directly, without FirstLoad, shows the loading panel after one step. After
		// 1 s it must be gone and FirstLoad set to 1.
		Assert.NotNull(Host.Find("Canvas/Panel/LoadingPanel(Clone)"));
		RunUnhung(1);
		Assert.Null(Host.Find("Canvas/Panel/LoadingPanel(Clone)"));
		Assert.Equal(1, PlayerPrefs.GetInt("FirstLoad"));
		Assert.True(File.Exists(Disk(0)));
		Assert.False(File.Exists(Disk(1)));
		Assert.Equal(2, Hero(0).Portraits.texture.width);
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void TheFlagShowsAndSwapsTheLanguage()
	{
		Scenes.Register();
		Host.Load("SeleccionIdioma");
		Host.Step();
		cambiarIdioma flag = Host.Find("Canvas/Bandera").GetComponent<cambiarIdioma>();
		Assert.Same(flag.banderas[0], flag.GetComponent<Image>().sprite);
		// With language 0, the flag shows banderas[0] and text 0 is "Elige tu idioma".
		Assert.Equal("Elige tu idioma", Multilenguaje.instance.getTraduccion(0));
		flag.cambiar();
		Host.Run(1);
		Assert.Equal("Start", Application.loadedLevelName);
		Assert.Equal(1, PlayerPrefs.GetInt("key_idioma"));
		Assert.Equal("Loading...", Multilenguaje.instance.getTraduccion(1));
		Host.Load("LoadingAsync");
		Host.Step();
		flag = Host.Find("CanvasGroup/Canvas/Bandera").GetComponent<cambiarIdioma>();
		Assert.Same(flag.banderas[1], flag.GetComponent<Image>().sprite);
		flag.cambiar();
		Host.Step();
		// On the hub, cambiar destroys the flag, reloads LoadingAsync and sets the language back
		// to 0.
		Assert.False(flag);
		Assert.Equal("LoadingAsync", Application.loadedLevelName);
		Assert.Equal(0, PlayerPrefs.GetInt("key_idioma"));
		Assert.Empty(Host.errors);
	}
}
