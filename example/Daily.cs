using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>The daily event: the hub's daily icon, the DailyEvent scene and the cards it deals.</summary>
public static partial class Scenes
{
	static Sprite dailyHeroCard;

	/// <summary>The card prefabs that DailyEvent and DECardGenerator load, and the DailyEvent scene.</summary>
	static partial void RegisterDaily()
	{
		dailyHeroCard = Blank("HeroCard");
		Host.Asset("CardBack", Host.Prefab("CardBack", g => g.AddComponent<Image>().sprite = Blank("CardBack")));
		Host.Asset("CardHero", Host.Prefab("CardHero", g =>
		{
			g.tag = "CharacterCard";
			GameObject front = Child(g, "FrontCard");
			front.AddComponent<Image>().sprite = dailyHeroCard;
			Child(Child(front, "bgName"), "txtName").AddComponent<Text>().enabled = false;
			// RequestImage sits here: its Start does nothing on a CardHero clone, and DownloadOnDemand puts a
			// portrait already on disk on this Image (LoadImage needs a parent: the mask).
			GameObject illustration = Child(Child(front, "Mask"), "Illustration");
			illustration.AddComponent<Image>().enabled = false;
			illustration.AddComponent<RequestImage>();
			DealtCard(g);
		}));
		foreach (string stone in new[] { "CardStone1", "CardStone3", "CardStone5" })
		{
			Host.Asset(stone, Host.Prefab(stone, g =>
			{
				g.AddComponent<Image>().sprite = Blank(stone);
				DealtCard(g);
			}));
		}
		Host.Scene("DailyEvent", DailyScene);
	}

	static void DealtCard(GameObject card)
	{
		card.AddComponent<Animator>();
		card.AddComponent<DECardBehavior>();
		card.AddComponent<FlipClip>();
	}

	/// <summary>
	/// The cards' flip clip, which Unity would play: half a second into the flip, its animation event calls
	/// the card's ChooseNext.
	/// </summary>
	class FlipClip : MonoBehaviour
	{
		float played;

		void Update()
		{
			Animator anim = GetComponent<Animator>();
			if (played >= 0.5f || !anim.GetBool("ActivateRotation")) return;
			played += Time.deltaTime * anim.speed;
			if (played >= 0.5f)
				typeof(DECardBehavior).GetMethod("ChooseNext", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(GetComponent<DECardBehavior>(), null);
		}
	}

	/// <summary>The hub's daily icon: hidden once today's event is claimed; loginDiarioDone opens it.</summary>
	static partial void BuildDailyIcon(GameObject canvas)
	{
		GameObject icon = Child(canvas, "LoginDiario");
		icon.AddComponent<Image>().sprite = Blank("LoginDiario");
		LoginDiario login = icon.AddComponent<LoginDiario>();
		icon.AddComponent<AuxMainMenu>();
		login.dailyEvent = Child(icon, "DailyEvent").AddComponent<Image>();
		login.dailyEvent.sprite = Blank("DailyEvent");
		login.PanelLoginDiario = Child(canvas, "PanelLoginDiario");
		login.PanelLoginDiario.SetActive(false);
		login.panelLogin = Child(login.PanelLoginDiario, "PanelLogin");
		login.panelCompleted = Child(login.PanelLoginDiario, "PanelCompleted");
		login.panelUnavailable = Child(login.PanelLoginDiario, "PanelUnavailable");
		login.image_champion_unlocked = Child(login.panelCompleted, "ImagenCampeon").AddComponent<Image>();
	}

	/// <summary>
	/// Three cards dealt under Canvas/Daily Event; the video panel lets another pick after a finished video;
	/// the end panel shows after three picks.
	/// </summary>
	static void DailyScene()
	{
		GameObject canvas = new GameObject("Canvas");
		canvas.AddComponent<Canvas>();
		GameObject videoPanel = Child(canvas, "VideoPanel");
		videoPanel.SetActive(false);
		GameObject button = Child(videoPanel, "BotonVideo");
		button.AddComponent<VideoLoginDiario>().b = button.AddComponent<Button>();
		GameObject end = Child(canvas, "EndOfCardsPanel");
		end.SetActive(false);
		GameObject daily = Child(canvas, "Daily Event");
		DECardGenerator generator = daily.AddComponent<DECardGenerator>();
		generator.heroCard = dailyHeroCard;
		generator.villainCard = Blank("VillainCard");
		for (int i = 0; i < 11; i++) generator.heroIllustration.Add(Blank("HeroIllustration" + i));
		generator.videoPanel = videoPanel;
		generator.endOfCardsPanel = end;
		daily.AddComponent<DailyEvent>();
		new GameObject("GlobalVariables").AddComponent<GlobalVariables>().videoPanel = videoPanel;
	}
}
