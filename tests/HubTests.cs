/*
 * Each test reaches the hub through Hub(), then works hub objects found by path and checks souls,
 * levels, PlayerPrefs, Host.log and the scene name. Hub() writes Ares's portrait to disk and his
 * level before a returning-player start. Static ad settings on Advertisement and GoogleMobileAd
 * are set before Hub() and outlast a test, so some of them are set back at the end.
 */
using System.IO;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

/// <summary>The hub: cards, souls, ads, rate me, the connection check, Google Play.</summary>
public class HubTests : HostTest
{
	/// <summary>
	/// This is a loopback address on port 1, where the offline test expects no server to answer.
	/// </summary>
	const string Offline = "http://127.0.0.1:1/";
	static GameObject Find(string path) { return Host.Find(path); }

	/// <summary>A returning player with Ares at level 3 (his portrait on disk) reaches the hub.</summary>
	CheckInternet Hub()
	{
		// A 4×4 PNG saved as 0.png is Ares's portrait, and the card test expects that width back.
		string png = Path.Combine(data, "DownloadedImages", "0.png");
		Directory.CreateDirectory(Path.GetDirectoryName(png));
		File.WriteAllBytes(png, new Texture2D(4, 4).EncodeToPNG());
		PlayerPrefs.SetInt("AresNivelPersonaje", 3);
		ReturningPlayer();
		Host.Step();
		Host.Step();
		// Two steps take the language scene through Start to the hub.
		Assert.Equal("LoadingAsync", Application.loadedLevelName);
		return Find("CheckInternet").GetComponent<CheckInternet>();
	}

	/// <summary>The hub again, as after a fight.</summary>
	static void Reload() { Host.Load("LoadingAsync"); }

	/// <summary>The player opens the card screen.</summary>
	static void OpenCards()
	{
		// Activating the card screen and stepping once lets its components run.
		Find("CanvasGroup/Canvas/CreditsScreen(Clone)").SetActive(true);
		Host.Step();
	}

	[Fact]
	public void CardUpgradeSpendsSoulsOnlyWhenThereAreEnough()
	{
		PlayerPrefs.SetInt("dragonSoulsValue", 11);
		Hub();
		Host.Run(0.5f);
		OpenCards();
		string grid = "CreditsScreen(Clone)/ScrollView/Grid/Image ";
		Character ares = Find("CharacterManager/Ares").GetComponent<Character>();
		Assert.Equal(4, ares.Portraits.texture.width);
		Assert.Same(ares.Portraits, Find(grid + "0/Card3/Mascara/Ilustracion").GetComponent<Image>().sprite);
		Assert.Equal("12", Find(grid + "0/Almas").GetComponent<Text>().text);
		Assert.True(Find(grid + "0/Card3/Nivel3").activeSelf);
		Assert.True(Find(grid + "1/Card3/Nivel0").activeSelf);
		Assert.False(Find(grid + "1/Card3/Nivel3").activeSelf);
		AssetBundleAdapter.instance.ChangePortraitFromVistaDetallada(Find(grid + "1").GetComponent<Card>());
		Assert.Equal("Brisa", Find("ImagenGrande/Card3/Nombre").GetComponent<Text>().text);
		AssetBundleAdapter.instance.ChangePortraitFromVistaDetallada(Find(grid + "0").GetComponent<Card>());
		Assert.Equal("Ares", Find("ImagenGrande/Card3/Nombre").GetComponent<Text>().text);

		Card big = Find("ImagenGrande").GetComponent<Card>();
		Transform particles = VistaDetallada.instance.ParticleParent;
		// At level 3 the next upgrade costs 12 (the "12" on the card), so with 11 souls nothing
		// changes.
		big.upgrade();
		Assert.Equal(3, ares.level);
		Assert.Equal(11, DragonSouls.instance.dragonSouls);
		Assert.Equal(0, particles.childCount);
		Assert.DoesNotContain("AudioSource plays Rayo", Host.log);

		DragonSouls.instance.dragonSouls = 50;
		// With 50 souls the upgrade costs 12, which leaves 50 − 12 = 38. The next cost, 24, then
		// shows on the big card.
		big.upgrade();
		Host.Run(0.5f);
		Assert.Equal(4, ares.level);
		Assert.Equal(38, DragonSouls.instance.dragonSouls);
		Assert.Equal("EfectoCarta(Clone)", particles.GetChild(0).gameObject.name);
		Assert.Contains("AudioSource plays Rayo", Host.log);
		Assert.Equal("24", Find("ImagenGrande/Almas").GetComponent<Text>().text);
		Assert.True(Find("ImagenGrande/Card3/Nivel3/Estrellas/EstrellasGroup/Estrella0").activeSelf);
		Assert.False(Find("ImagenGrande/Card3/Nivel3/Estrellas/EstrellasGroup/Estrella1").activeSelf);

		// The portrait on disk goes onto both cards, then the big card upgrades.
		big.SendInfoToDownloadImage();
		Sprite portrait = Find("ImagenGrande/Card3/Mascara/Ilustracion").GetComponent<Image>().sprite;
		Assert.Equal(4, portrait.texture.width);
		Assert.Same(portrait, Find(grid + "0/Card3/Mascara/Ilustracion").GetComponent<Image>().sprite);
		Assert.Equal(5, ares.level);
		Assert.Equal(14, DragonSouls.instance.dragonSouls);

		// A portrait that can't be fetched hides the loading panel again and upgrades nothing.
		File.Delete(Path.Combine(data, "DownloadedImages", "0.png"));
		// With the portrait gone from disk and a URL pointing to a missing file, the fetch has to
		// fail.
		Find("Managers/DownloadImage").GetComponent<DownloadImage>().url = new[] { "file://" + Path.Combine(data, "none.png") };
		big.SendInfoToDownloadImage();
		Assert.NotNull(Find("LoadingPanel(Clone)"));
		// RunUnhung fails the test if 0.5 s of game time doesn't return within 20 s.
		RunUnhung(0.5f);
		Assert.Null(Find("LoadingPanel(Clone)"));
		Assert.Equal(5, ares.level);
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void PendingRewardPaysOnceAndOnlyAFinishedVideoPays()
	{
		Advertisement.ready = true;
		Advertisement.result = ShowResult.Skipped;
		// A stored Rewarded flag stands for a reward that has not been paid yet. Reaching the hub
		// is expected to pay it, for 86 souls.
		PlayerPrefs.SetInt("Rewarded", 1);
		Hub();
		Host.Run(0.5f);
		OpenCards();
		Assert.Equal(86, DragonSouls.instance.dragonSouls);
		Assert.Equal("86", Find("DragonStones").GetComponent<Text>().text);
		Assert.True(Find("TutorialSoulstones/Consejo").activeSelf);
		Find("RewardPanel").GetComponent<CheckPlayerPrefs>().Close();
		Assert.False(Find("RewardPanel").activeSelf);

		ButtonVideo video = Find("ButtonVideo").GetComponent<ButtonVideo>();
		Assert.True(video.b.interactable);
		// A skipped video pays nothing and opens no reward panel.
		video.show_video();
		Assert.Equal(86, DragonSouls.instance.dragonSouls);
		Assert.False(video.panelReward.activeSelf);
		Advertisement.result = ShowResult.Finished;
		// Only a finished video pays one soul.
		video.show_video();
		Assert.Equal(87, DragonSouls.instance.dragonSouls);
		Assert.True(video.panelReward.activeSelf);
		// When the ad is not ready, the button should turn non-interactable on the next step.
		Advertisement.ready = false;
		Host.Step();
		Assert.False(video.b.interactable);
		Advertisement.ready = true;

		// After a reload the pending reward must not pay again, and the soul-stone tip stays
		// hidden.
		Reload();
		Host.Run(0.5f);
		OpenCards();
		Assert.False(Find("RewardPanel").activeSelf);
		Find("RewardPanel").GetComponent<CheckPlayerPrefs>().Close();
		Assert.Equal(87, DragonSouls.instance.dragonSouls);
		Assert.False(Find("TutorialSoulstones/Consejo").activeSelf);
		Find("DebugAddSoulstones").SetActive(true);
		Host.Step();
		// Activating the debug object adds 2000 souls.
		Assert.Equal(2087, DragonSouls.instance.dragonSouls);
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void AdMobStartsWithTheCodesAndItsFlagsFollowTheInterstitial()
	{
		// Both fields are static, so they are set before the hub builds its ads.
		GoogleMobileAd.failLoading = false;
		GoogleMobileAd.interstitialsShown = 0;
		Hub();
		AdManager ads = AdManager.instance;
		Assert.Equal(ads.Admob_Banner, GoogleMobileAd.bannerUnitId);
		Assert.Equal(ads.Admob_Interstitial, GoogleMobileAd.interstitialUnitId);
		Assert.True(ads.admob_is_ready && ads.is_admob_avaible);
		GameObject banner = Find("AdManager/Banner");
		Assert.False(banner.activeSelf);
		// Setting load_banner is expected to activate the banner object at once.
		ads.GetComponent<Admob_customScript>().load_banner = true;
		Assert.True(banner.activeSelf);

		Find("GooglePlayCon").GetComponent<GooglePlayCon>().GoAds();
		Host.Step();
		GoogleMobileAd.failLoading = true;
		GameObject show = Find("Canvas/ShowInterstitial");
		show.SetActive(true);
		// Activating ShowInterstitial shows one interstitial. With loading set to fail, both ready
		// flags drop.
		Assert.Equal(1, GoogleMobileAd.interstitialsShown);
		Assert.False(ads.admob_is_ready || ads.is_admob_avaible);
		show.SetActive(false);
		// A second activation must not show another interstitial while nothing is loaded.
		show.SetActive(true);
		Assert.Equal(1, GoogleMobileAd.interstitialsShown);
		// The flag is static, so it is set back for later tests.
		GoogleMobileAd.failLoading = false;
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void RateMeShowsOnceARunAfterTwoMinutesAndOnlyHighRatingsSave()
	{
		Hub();
		Host.Step();
		Assert.Null(Find("RateMePanel(Clone)"));
		// Panel is still absent after the first step; a 120 s step followed by a reload makes it
		// appear.
		Host.Step(120f);
		Reload();
		Host.Step();
		RateMe rate = Find("RateMePanel(Clone)").GetComponent<RateMe>();
		// Three stars fill stars 0 to 2 and leave star 3 empty. A rating of 3 saves no RATE_ME
		// key.
		rate.star_clicked(3);
		Host.Run(1f);
		Assert.Same(rate.Full, rate.Stars[2].sprite);
		Assert.Same(rate.Empty, rate.Stars[3].sprite);
		Assert.Equal("pick", rate.Stars[0].GetComponent<Animator>().lastTrigger);
		rate.Rate();
		Assert.False(rate.gameObject.activeSelf);
		Assert.False(PlayerPrefs.HasKey("RATE_ME"));
		Reload();
		Host.Step();
		// In the same run the panel does not come back.
		Assert.Null(Find("RateMePanel(Clone)"));

		// The next run.
		Host.Quit();
		Host.Reset(data);
		Hub();
		Host.Step();
		Host.Step(120f);
		Reload();
		Host.Step();
		rate = Find("RateMePanel(Clone)").GetComponent<RateMe>();
		// Four stars save RATE_ME = 1 and open the Play Store page.
		rate.star_clicked(4);
		Host.Run(1f);
		rate.Rate();
		Assert.Equal(1, PlayerPrefs.GetInt("RATE_ME"));
		Assert.Contains(Host.log, line => line.StartsWith("OpenURL https://play.google.com/store/apps/details?id="));
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void OfflineShowsThePanelAndPausesUntilRetryFindsTheServer()
	{
		CheckInternet check = Hub();
		// The hub's checker and the NoConnectionPanel prefab's checker both point at the offline
		// address, so a retry also fails.
		check.address = Offline;
		((GameObject)Resources.Load("NoConnectionPanel")).GetComponent<CheckInternet>().address = Offline;
		Host.Run(0.2f);
		GameObject panel = Find("Canvas/NoConnectionPanel(Clone)");
		Assert.True(panel.activeInHierarchy);
		// While offline the panel is shown and the game is paused through timeScale 0.
		Assert.Equal(0f, Time.timeScale);
		CheckInternet retry = panel.GetComponent<CheckInternet>();
		retry.Retry();
		Host.Step();
		Assert.True(panel.activeSelf);
		Assert.Equal(0f, Time.timeScale);
		// Scenes.Server is the file the base constructor writes, so this retry succeeds, hides the
		// panel and sets timeScale back to 1.
		retry.address = Scenes.Server;
		retry.Retry();
		Host.Step();
		Assert.False(panel.activeSelf);
		Assert.Equal(1f, Time.timeScale);
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void GooglePlayConnectsDisconnectsAndGoesToTheAdButtons()
	{
		Hub();
		GooglePlayCon play = Find("GooglePlayCon").GetComponent<GooglePlayCon>();
		play.Conection();
		Assert.Equal(GPConnectionState.STATE_CONNECTED, GooglePlayConnection.State);
		play.Disconection();
		Assert.Equal(GPConnectionState.STATE_DISCONNECTED, GooglePlayConnection.State);
		play.Achieve();
		play.Leader();
		Assert.Contains("Google Play: leaderboards", Host.log);
		// GoAds loads the ButtonTestAds scene on the next step.
		play.GoAds();
		Host.Step();
		Assert.Equal("ButtonTestAds", Application.loadedLevelName);
		Assert.NotNull(Find("Canvas/ButtonVideo"));
	}
}
