using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The scenes that the game reaches, built with only the objects and fields that its scripts look up
/// or bind (Unity would load them from scene files), and the prefabs that the scripts load.
/// </summary>
public static partial class Scenes
{
	/// <summary>Heroes by index: three in each group of Earth or alien and good or evil.</summary>
	public static readonly string[] Heroes =
	{
		"Ares", "Brisa", "Cobre", "EvilDante", "EvilEco", "EvilFuria",
		"Gema", "Halo", "Iris", "EvilJade", "EvilKron", "EvilLuna"
	};

	static GameObject rateMePanel;

	/// <summary>Registers every scene and prefab, and gives UFE its fighters, one per hero.</summary>
	public static void Register()
	{
		UFE.config = new GlobalInfo();
		UFE.config.characters = new CharacterInfo[Heroes.Length];
		for (int i = 0; i < Heroes.Length; i++)
		{
			CharacterInfo info = ScriptableObject.CreateInstance<CharacterInfo>();
			info.name = info.characterName = Heroes[i];
			info.profilePictureSmall = new Texture2D(4, 4) { name = Heroes[i] + "Small" };
			UFE.config.characters[i] = info;
		}
		rateMePanel = Host.Prefab("RateMePanel");
		Host.Scene("Splash", Splash);
		Host.Scene("SeleccionIdioma", SeleccionIdioma);
		Host.Scene("Start", Start);
		Host.Scene("LoadingAsync", LoadingAsync);
		RegisterHub();
		RegisterFight();
		RegisterDaily();
	}

	static partial void RegisterHub();
	static partial void RegisterFight();
	static partial void RegisterDaily();
	static partial void BuildHubManagers(GameObject managers);
	static partial void BuildFightManagers(GameObject managers);
	static partial void BuildHub(GameObject canvas);
	static partial void BuildFightMenu(GameObject canvas);
	static partial void BuildDailyIcon(GameObject canvas);

	public static GameObject Child(GameObject parent, string name)
	{
		GameObject g = new GameObject(name);
		g.transform.SetParent(parent.transform, false);
		return g;
	}

	/// <summary>Missing art: a blank placeholder.</summary>
	public static Sprite Blank(string name)
	{
		Texture2D t = new Texture2D(4, 4) { name = name };
		Sprite s = Sprite.Create(t, new Rect(0, 0, 4, 4), new Vector2(0.5f, 0.5f));
		s.name = name;
		return s;
	}

	public static AudioClip Clip(string name) { return new AudioClip { name = name }; }

	static Gradient Fade(float from, float to)
	{
		Gradient g = new Gradient();
		g.SetKeys(new[] { new GradientColorKey(new Color(0, 0, 0), 0), new GradientColorKey(new Color(0, 0, 0), 1) },
			new[] { new GradientAlphaKey(from, 0), new GradientAlphaKey(to, 1) });
		return g;
	}

	static void Splash()
	{
		GameObject canvas = new GameObject("Canvas");
		canvas.AddComponent<Canvas>();
		SplashController splash = canvas.AddComponent<SplashController>();
		splash.fadeImage = Child(canvas, "Fade").AddComponent<Image>();
		splash.fadeLogo = Child(canvas, "Logo").AddComponent<Image>();
		splash.colorIn = Fade(1, 0);
		splash.colorOut = Fade(0, 1);
		splash.fadeIn = splash.fadeOut = 0.3f;
		splash.waitVideoTime = 0.3f;
		splash.scene = "SeleccionIdioma";
	}

	static void SeleccionIdioma()
	{
		GameObject canvas = new GameObject("Canvas");
		canvas.AddComponent<Canvas>();
		GameObject picker = Child(canvas, "SelectorIdioma");
		picker.AddComponent<setIdioma>().UI_idioma = picker;
		// Kept by ReadFromText, so the hub's flag finds the language manager of this scene.
		GameObject idioma = new GameObject("Idioma");
		idioma.AddComponent<ReadFromText>();
		idioma.AddComponent<Multilenguaje>().UI_idioma = picker;
		Flag(canvas, true);
		new GameObject("KillFirstLoad").AddComponent<KillFirstLoad>();
	}

	/// <summary>The language flag: cambiar() flips the language and reloads Start or the hub.</summary>
	public static void Flag(GameObject canvas, bool startScene)
	{
		GameObject flag = Child(canvas, "Bandera");
		flag.AddComponent<Image>();
		cambiarIdioma c = flag.AddComponent<cambiarIdioma>();
		c.start_scene = startScene;
		c.banderas = new List<Sprite> { Blank("Bandera0"), Blank("Bandera1") };
	}

	/// <summary>
	/// The managers sit on the root that ReadFromText keeps, with the heroes under CharacterManager;
	/// the tutorial stays in this scene.
	/// </summary>
	static void Start()
	{
		GameObject managers = new GameObject("Managers");
		managers.AddComponent<ReadFromText>();
		GameObject cm = Child(managers, "CharacterManager");
		cm.AddComponent<AudioSource>();
		CharacterManager manager = cm.AddComponent<CharacterManager>();
		manager.personajes = new List<Character>();
		manager.tutorialPJs = new List<Character>();
		manager.Rayo = Clip("Rayo");
		manager.RateMePanel = rateMePanel;
		for (int i = 0; i < Heroes.Length; i++)
		{
			Character c = Child(cm, Heroes[i]).AddComponent<Character>();
			c.index = i;
			c.Earth = i < 6;
			c.Good = !Heroes[i].Contains("Evil");
			c.PortraitInGame = Blank(Heroes[i] + "InGame");
			c.Prefab = Host.Prefab(Heroes[i] + "Prefab", p =>
			{
				p.AddComponent<HitBoxesScript>();
				p.AddComponent<Animator>();
			});
			manager.personajes.Add(c);
		}
		DownloadImage download = Child(managers, "DownloadImage").AddComponent<DownloadImage>();
		download.url = System.Array.ConvertAll(Resources.Load("urls").ToString().Split('\n'), u => u.Trim());
		download.loadingPanel = Host.Prefab("LoadingPanel", p => Child(p, "PrimeraCarga"));
		Child(managers, "AssetBundleAdapter").AddComponent<AssetBundleAdapter>();
		Child(managers, "DragonSouls").AddComponent<DragonSouls>();
		BuildHubManagers(managers);
		BuildFightManagers(managers);

		GameObject canvas = new GameObject("Canvas");
		canvas.AddComponent<Canvas>();
		Child(canvas, "Panel");
		GameObject tutorial = Child(canvas, "Tutorial");
		tutorial.AddComponent<AudioSource>();
		TutorialManager t = tutorial.AddComponent<TutorialManager>();
		t.yeah = Clip("yeah");
		t.Fases = new List<GameObject>();
		for (int i = 0; i < 5; i++)
		{
			GameObject fase = Child(tutorial, "Fase" + i);
			fase.SetActive(false);
			t.Fases.Add(fase);
		}
		t.TutorialHeroes = new List<Character>();
		t.PickPrefabsPositions = new List<Transform>();
		for (int i = 0; i < 3; i++)
		{
			GameObject position = Child(tutorial, "Position" + i);
			position.transform.localPosition = new Vector3(4 * i - 4, 0, 0);
			t.PickPrefabsPositions.Add(position.transform);
		}
		t.PickAHeroPanel = Child(canvas, "PickAHero");
		t.PickAHeroPanel.SetActive(false);
	}

	/// <summary>The hub where the player lands; its parts come from the hub, fight and daily event files.</summary>
	static void LoadingAsync()
	{
		GameObject canvas = Child(new GameObject("CanvasGroup"), "Canvas");
		canvas.AddComponent<Canvas>();
		Child(canvas, "Panel");
		Flag(canvas, false);
		BuildHub(canvas);
		BuildFightMenu(canvas);
		BuildDailyIcon(canvas);
	}
}
