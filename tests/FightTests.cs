/*
 * Runs fights end to end from the hub. Each test sets hero levels, enters the hub as a returning
 * player, starts a fight from the difficulty menu and ends it with UFE.EndGame, then checks lives,
 * stars, souls, ads, story stage and analytics. Hub resets the static UFE, Advertisement and
 * analytics state so values from an earlier test don't carry over. Fight and BackToHub share the
 * menu field, and the ad and souls checks depend on the simulated time that Host.Run advances.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

public class FightTests : HostTest
{
	/// <summary>
	/// The hub's difficulty menu: set by Hub, looked up again by BackToHub after returning, and
	/// used by Fight.
	/// </summary>
	GameObject menu;

	/// <summary>A returning player whose heroes 0, 1, 2... have these levels lands in the hub.</summary>
	void Hub(params int[] levels)
	{
		UFE.paused = false;
		UFE.gameMode = GameMode.None;
		Analytics.gua.screenHits.Clear();
		Advertisement.ready = true;
		Advertisement.result = ShowResult.Finished;
		Advertisement.shown.Clear();
		// Hero i gets levels[i]; heroes past the end of the array keep whatever PlayerPrefs
		// already holds.
		for (int i = 0; i < levels.Length; i++) PlayerPrefs.SetInt(Scenes.Heroes[i] + "NivelPersonaje", levels[i]);
		ReturningPlayer();
		Host.Run(2f);
		menu = Host.Find("CanvasGroup/Canvas/MainMenuDificultad");
	}

	void Fight(int dificultad, bool historia = true)
	{
		// Difficulty and story flag are set before loadModo starts the fight, and one simulated
		// second lets the Battle scene load.
		menu.GetComponent<ElegirDificultad>().elegir(dificultad);
		menu.GetComponent<MainMenuDificultad>().setModoHistoria(historia);
		menu.GetComponent<MainMenuDificultad>().loadModo();
		Host.Run(1f);
	}

	void BackToHub()
	{
		Host.Find("Win/Menu").GetComponent<DefaultResultScreen>().GoToMainMenu();
		Host.Run(1f);
		menu = Host.Find("CanvasGroup/Canvas/MainMenuDificultad");
	}

	[Fact]
	public void StoryFightFromTheHubSetsLivesPortraitsAndPause()
	{
		Hub(0, 2, 3);
		// Levels 0, 2 and 3 leave only hero 2 selectable in both modes, so hero 2 becomes player
		// 1.
		Assert.Equal(new List<int> { 2 }, UFE.config.storyMode.selectableCharactersInStoryMode);
		Assert.Equal(new List<int> { 2 }, UFE.config.storyMode.selectableCharactersInVersusMode);
		Assert.Equal("Questionmark", Host.Find("MainMenu/Seleccion/P1").GetComponent<Image>().sprite.name);

		Fight(1);
		Assert.Equal("Battle", Application.loadedLevelName);
		Assert.Equal(GameMode.StoryMode, UFE.gameMode);
		CharacterInfo p1 = UFE.GetPlayer1(), p2 = UFE.GetPlayer2();
		Assert.Same(UFE.config.characters[2], p1);
		Assert.NotSame(p1, p2);
		Assert.Equal(2000, p1.lifePoints);
		Assert.Equal(1000, p2.lifePoints);
		Assert.Equal("CobreInGame", Host.Find("Canvas/P1").GetComponent<Image>().sprite.name);
		Assert.Equal("CobreInGame", Host.Find("Canvas/P2").GetComponent<Image>().sprite.name);

		Assert.False(UFE.paused);
		Host.Find("Canvas/Pausa").SetActive(true);
		Assert.True(UFE.paused);
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void LivesAndStarsFollowTheLevelGap()
	{
		// With hero 2 at level 5, difficulty 1 gives 2200 against 800 lives, one star for player 1
		// and none for player 2.
		Hub(0, 0, 5);
		Fight(1, false);
		Assert.Equal(GameMode.VersusMode, UFE.gameMode);
		Assert.Equal(2200, UFE.GetPlayer1().lifePoints);
		Assert.Equal(800, UFE.GetPlayer2().lifePoints);
		Assert.True(Host.Find("Canvas/P1/Estrellas/Estrella1").activeSelf);
		Assert.False(Host.Find("Canvas/P1/Estrellas/Estrella2").activeSelf);
		Assert.False(Host.Find("Canvas/P2/Estrellas/Estrella0").activeSelf);

		// Difficulty 4 puts the opponent at level 7 or 8.
		UFE.EndGame(true);
		Host.Step();
		BackToHub();
		// Seed 7 fixes the opponent's level at 8, which turns the lives around to 600 against
		// 1200.
		Random.InitState(7);
		Fight(4, false);
		Assert.Equal(8, DificultadManager.instance.p2Level);
		Assert.Equal(600, UFE.GetPlayer1().lifePoints);
		Assert.Equal(1200, UFE.GetPlayer2().lifePoints);
	}

	[Fact]
	public void AWinAddsSoulsByDifficultyAndTheEndOfFightAdShowsAtMostEvery30Seconds()
	{
		Hub(0, 0, 3);
		// souls[d - 2] is the win reward at difficulty d: 2, 3 and 5 souls for difficulties 2 to
		// 4.
		int[] souls = { 2, 3, 5 };
		for (int d = 2; d <= 4; d++)
		{
			Fight(d);
			int before = DragonSouls.instance.dragonSouls;
			UFE.EndGame(true);
			Host.Step();
			Assert.Equal(before + souls[d - 2], DragonSouls.instance.dragonSouls);
			BackToHub();
			// A win less than 5 s after the last one counts for nothing.
			Host.Run(5f);
		}
		// Three wins a few seconds apart show one end-of-fight ad; after ten more seconds, the
		// loss shows a second one.
		Assert.Single(Advertisement.shown);

		Host.Run(10f);
		Fight(4);
		int kept = DragonSouls.instance.dragonSouls;
		UFE.EndGame(false);
		Host.Step();
		Assert.Equal(kept, DragonSouls.instance.dragonSouls);
		Assert.Equal("Lose", Application.loadedLevelName);
		Assert.Equal(2, Advertisement.shown.Count);
	}

	[Fact]
	public void StoryWinsRaiseTheStageAndResultsAreSent()
	{
		Hub(0, 0, 3);
		AnaliticsStoryMode.instance.stage = 4;
		int resets = UFE.storyModeResets;
		// Activating the story panel resets the stage, here from 4 to 0, and counts one more story
		// reset.
		Host.Find("MainMenuDificultad/ModoHistoria").SetActive(true);
		Host.Step();
		Assert.Equal(0, AnaliticsStoryMode.instance.stage);
		Assert.Equal(resets + 1, UFE.storyModeResets);

		Fight(2);
		UFE.EndGame(true);
		Host.Run(1f);
		Assert.Equal(1, AnaliticsStoryMode.instance.stage);
		Assert.Equal(0.25f, UFE.config.aiOptions.inputFrequency);

		BackToHub();
		Fight(2, false);
		UFE.EndGame(true);
		Host.Run(1f);
		Assert.Equal(1, AnaliticsStoryMode.instance.stage);

		BackToHub();
		Fight(2);
		UFE.EndGame(false);
		Host.Run(1f);
		Assert.Equal(1, AnaliticsStoryMode.instance.stage);
		// Each fight logs a Combate hit, then its win or loss with the story stage as it stood
		// before that result.
		Assert.Equal(new[] { "Combate", "Round WON 0", "Combate", "Round WON 1", "Combate", "Round LOST 1" }, Analytics.gua.screenHits);
	}
}
