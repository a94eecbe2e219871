using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The hub's own parts: the card screen, souls and rewards, ads, rate me, the connection check and
/// Google Play; and the scene and prefabs that they reach.
/// </summary>
public static partial class Scenes
{
	/// <summary>The address that the connection check fetches: the portrait server on this machine, so the check passes while it runs.</summary>
	public static string Server = "http://127.0.0.1:8765/";

	static partial void RegisterHub()
	{
		Host.Scene("ButtonTestAds", ButtonTestAds);
		Host.Asset("EfectoCarta", Host.Prefab("EfectoCarta"));
		Host.Asset("NoConnectionPanel", Host.Prefab("NoConnectionPanel", p =>
		{
			p.AddComponent<CheckInternet>().address = Server;
			Child(p, "Retry").AddComponent<Button>();
		}));
		RateMe rate = rateMePanel.AddComponent<RateMe>();
		rate.Empty = Blank("EstrellaVacia");
		rate.Full = Blank("EstrellaLlena");
		rate.Stars = new List<Image>();
		for (int i = 0; i < 5; i++)
		{
			GameObject star = Child(rateMePanel, "Estrella" + i);
			star.AddComponent<Animator>();
			rate.Stars.Add(star.AddComponent<Image>());
		}
	}

	/// <summary>The ads are kept: the fight and the daily event call AdManager too.</summary>
	static partial void BuildHubManagers(GameObject managers)
	{
		GameObject ads = Child(managers, "AdManager");
		AdManager ad = ads.AddComponent<AdManager>();
		ad.Admob_Banner = "admob-banner";
		ad.Admob_Interstitial = "admob-interstitial";
		GameObject banner = Child(ads, "Banner");
		banner.SetActive(false);
		ads.AddComponent<Admob_customScript>().BannerGO = banner;
	}

	static partial void BuildHub(GameObject canvas)
	{
		GameObject screen = Child(canvas, "CreditsScreen(Clone)");
		GameObject grid = Child(Child(screen, "ScrollView"), "Grid");
		for (int i = 0; i < Heroes.Length; i++) BuildCard(grid, "Image " + i, i);
		VistaDetallada vista = screen.AddComponent<VistaDetallada>();
		vista.PanelDetalleCarta = Child(screen, "PanelDetalleCarta");
		vista.ImagenGrande = BuildCard(vista.PanelDetalleCarta, "ImagenGrande", 0);
		vista.ParticleParent = Child(screen, "ParticleParent").transform;
		Child(screen, "RewardPanel").AddComponent<CheckPlayerPrefs>();
		// In the game this screen is a clone made when the player opens it: built closed, its cards read the portraits when opened.
		screen.SetActive(false);

		CardConstructorManager cards = new GameObject("CardConstructorManager").AddComponent<CardConstructorManager>();
		cards.Good = Blank("Good");
		cards.Evil = Blank("Evil");
		cards.CharactersShadows = new List<Sprite>();
		cards.Indexes = new List<int>();
		for (int i = 0; i < Heroes.Length; i++)
		{
			cards.CharactersShadows.Add(Blank("Silueta" + i));
			cards.Indexes.Add(i);
		}

		GameObject souls = Child(canvas, "DragonStones");
		souls.AddComponent<Text>();
		souls.AddComponent<ValueDragonStonesToText>();
		TutorialSoulstones tip = Child(canvas, "TutorialSoulstones").AddComponent<TutorialSoulstones>();
		tip.toShow = Child(tip.gameObject, "Consejo");
		tip.toShow.SetActive(false);
		// The debug cheat: switched on, it adds 2000 souls.
		Child(canvas, "DebugAddSoulstones").AddComponent<DebugAddSoulstones>().gameObject.SetActive(false);
		VideoButton(canvas);
		Child(canvas, "CheckInternet").AddComponent<CheckInternet>().address = Server;
		Child(canvas, "GooglePlayCon").AddComponent<GooglePlayCon>();
	}

	/// <summary>
	/// A card: Card and CardConstructor on the root, which FillName reaches as its grandparent; Card3
	/// holds the illustration, the name and the level layers.
	/// </summary>
	static Card BuildCard(GameObject parent, string name, int index)
	{
		GameObject g = Child(parent, name);
		Card card = g.AddComponent<Card>();
		card.indice = index;
		card.t = Child(g, "Almas").AddComponent<Text>();
		CardConstructor look = g.AddComponent<CardConstructor>();
		GameObject frame = Child(g, "Card3");
		look.Lvl_3_Image = Child(Child(frame, "Mascara"), "Ilustracion").AddComponent<Image>();
		GameObject label = Child(frame, "Nombre");
		label.AddComponent<Text>();
		label.AddComponent<FillName>();
		look.NivelesCartas = new List<GameObject>();
		for (int i = 0; i < 4; i++) look.NivelesCartas.Add(Child(frame, "Nivel" + i));
		look.Lvl_1_Silueta = look.NivelesCartas[1].AddComponent<Image>();
		look.Lvl_2_Silueta = look.NivelesCartas[2].AddComponent<Image>();
		look.Lvl_2_GoodEvil = Child(look.NivelesCartas[2], "Bando").AddComponent<Image>();
		look.Lvl_3_GoodEvil = look.NivelesCartas[3].AddComponent<Image>();
		look.NivelesCartas[3].AddComponent<StarsConstructor>();
		foreach (GameObject star in Stars(Child(Child(look.NivelesCartas[3], "Estrellas"), "EstrellasGroup"))) star.SetActive(false);
		return card;
	}

	static void VideoButton(GameObject canvas)
	{
		GameObject g = Child(canvas, "ButtonVideo");
		ButtonVideo video = g.AddComponent<ButtonVideo>();
		video.b = g.AddComponent<Button>();
		video.panelReward = Child(g, "PanelReward");
		video.panelReward.SetActive(false);
	}

	/// <summary>Where GooglePlayCon.GoAds leads: the ad buttons.</summary>
	static void ButtonTestAds()
	{
		GameObject canvas = new GameObject("Canvas");
		canvas.AddComponent<Canvas>();
		VideoButton(canvas);
		GameObject interstitial = Child(canvas, "ShowInterstitial");
		interstitial.AddComponent<ShowInterstitial>();
		interstitial.SetActive(false);
	}
}
