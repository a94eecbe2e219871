using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

public class DailyTests : HostTest
{
	/// <summary>A dealt hero card sets these statics for good; later tests (the loading panel) need them clear.</summary>
	public override void Dispose()
	{
		DECardGenerator.onceController = false;
		CharacterManager.ready_to_unlock.Clear();
		base.Dispose();
	}

	/// <summary>
	/// A returning player's hub shows the daily icon once a day; the event deals three cards (seed 16:
	/// CardStone3, a hero card, CardStone1); one pick per finished video; three picks end the event.
	/// </summary>
	[Fact]
	public void DailyEventGivesOnePickPerFinishedVideo()
	{
		DECardGenerator.onceController = false;
		CharacterManager.ready_to_unlock.Clear();
		Advertisement.ready = true;
		Advertisement.result = ShowResult.Finished;
		string png = Path.Combine(data, "portrait.png");
		File.WriteAllBytes(png, new Texture2D(16, 16).EncodeToPNG());
		ReturningPlayer();
		Host.Run(1);
		Assert.Equal("LoadingAsync", Application.loadedLevelName);
		Host.Find("Managers/DownloadImage").GetComponent<DownloadImage>().url = Enumerable.Repeat("file://" + png, 12).ToArray();
		GameObject icon = Host.Find("CanvasGroup/Canvas/LoginDiario");
		Assert.True(icon.GetComponent<Image>().enabled && icon.GetComponent<LoginDiario>().dailyEvent.enabled);
		icon.GetComponent<LoginDiario>().loginDiarioDone();
		Host.Step();
		Assert.Equal("DailyEvent", Application.loadedLevelName);
		Random.InitState(16);
		Host.Step();
		Transform daily = Host.Find("Canvas/Daily Event").transform;
		Assert.Equal(new[] { "CardStone3(Clone)", "CardHero(Clone)", "CardStone1(Clone)", "CardBack(Clone)", "CardBack(Clone)", "CardBack(Clone)" },
			daily.Cast<Transform>().Select(t => t.gameObject.name));
		GameObject stone3 = daily.GetChild(0).gameObject, hero = daily.GetChild(1).gameObject, stone1 = daily.GetChild(2).gameObject;
		DragonSouls souls = Host.Find("Managers/DragonSouls").GetComponent<DragonSouls>();
		int before = souls.dragonSouls;
		GameObject video = Host.Find("Canvas/VideoPanel");
		VideoLoginDiario button = video.transform.Find("BotonVideo").GetComponent<VideoLoginDiario>();

		// A pick adds its souls and, once the card has turned, shows the video panel; a second pick adds nothing.
		Host.Click(stone3);
		Host.Run(3);
		Assert.Equal(before + 3, souls.dragonSouls);
		Assert.True(video.activeSelf);
		Host.Click(stone1);
		Assert.Equal(before + 3, souls.dragonSouls);

		// A skipped video allows no pick; a finished one hides the panel and allows one.
		Advertisement.result = ShowResult.Skipped;
		button.show_video();
		Host.Click(stone1);
		Assert.Equal(before + 3, souls.dragonSouls);
		Assert.True(video.activeSelf);
		Advertisement.result = ShowResult.Finished;
		button.show_video();
		Assert.False(video.activeSelf);

		// The hero card unlocks its hero and gets the hero's portrait (from the url array) and name.
		Host.Click(hero);
		Host.Run(3);
		int k = DECardGenerator.characterToUnlock;
		Assert.Equal(3, Host.Find("CharacterManager/" + Scenes.Heroes[k]).GetComponent<Character>().level);
		Assert.Equal(Scenes.Heroes[k], hero.transform.Find("FrontCard/bgName/txtName").GetComponent<Text>().text);
		Image portrait = hero.transform.Find("FrontCard/Mask/Illustration").GetComponent<Image>();
		Assert.True(portrait.enabled);
		Assert.Equal(16, portrait.sprite.texture.width);
		Assert.True(File.Exists(Path.Combine(data, "DownloadedImages", k + ".png")));
		// A portrait already on disk goes to the card the same way.
		Text name = hero.transform.Find("FrontCard/bgName/txtName").GetComponent<Text>();
		name.text = "";
		hero.GetComponent<DECardBehavior>().StartCoroutine(RequestImage.instance.DownloadOnDemand(k));
		Host.Run(1);
		Assert.Equal(Scenes.Heroes[k], name.text);

		// The third pick ends the event: the end panel shows, the video panel does not.
		button.show_video();
		Host.Click(stone1);
		Host.Run(4);
		Assert.Equal(before + 4, souls.dragonSouls);
		Assert.True(Host.Find("Canvas/EndOfCardsPanel").activeSelf);
		Assert.False(video.activeSelf);

		// Back to the language scene, which takes a returning player to the hub: the same day, no daily icon.
		Host.log.Clear();
		Host.Find("GlobalVariables").GetComponent<GlobalVariables>().GoToMainMenu();
		Host.Run(1);
		Assert.Contains("== scene SeleccionIdioma ==", Host.log);
		Assert.Equal("LoadingAsync", Application.loadedLevelName);
		icon = Host.Find("CanvasGroup/Canvas/LoginDiario");
		Assert.False(icon.GetComponent<Image>().enabled || icon.GetComponent<LoginDiario>().dailyEvent.enabled);
		Assert.Equal("", string.Join("\n", Host.errors));

		// With every hero unlocked, none is left to unlock: 15 souls instead.
		int now = souls.dragonSouls;
		CharacterManager.instance.personajes.ForEach(c => c.level = 3);
		Assert.Equal((-1, now + 15), (CharacterManager.instance.unlock_Random_Champion(), souls.dragonSouls));
	}

	/// <summary>With every hero unlocked, the hero card gives 15 souls when dealt, and its pick unlocks nothing.</summary>
	[Fact]
	public void AHeroCardWithNoHeroLeftGivesSoulsAndTurns()
	{
		DECardGenerator.onceController = false;
		foreach (string h in Scenes.Heroes) PlayerPrefs.SetInt(h + "NivelPersonaje", 3);
		ReturningPlayer();
		Host.Run(1);
		Host.Find("CanvasGroup/Canvas/LoginDiario").GetComponent<LoginDiario>().loginDiarioDone();
		Host.Step();
		Random.InitState(16);
		Host.Step();
		Assert.Equal((-1, 65), (DECardGenerator.characterToUnlock, DragonSouls.instance.dragonSouls));
		Host.Click(Host.Find("Canvas/Daily Event/CardHero(Clone)"));
		Host.Run(3);
		Assert.True(Host.Find("Canvas/VideoPanel").activeSelf);
		Assert.Empty(Host.errors);
	}
}
