// Stand-in for the UFE fighting-game engine's static UFE class and its config: fighters, mode, pause, fight end.
using System;
using System.Collections.Generic;
using UnityEngine;

public enum GameMode { None, StoryMode, VersusMode, TrainingRoom }

public class AIOptions
{
	public float inputFrequency;
}

public class StoryModeInfo
{
	public List<int> selectableCharactersInStoryMode = new List<int>();
	public List<int> selectableCharactersInVersusMode = new List<int>();
}

public class GlobalInfo
{
	public CharacterInfo[] characters = new CharacterInfo[0];
	public CharacterInfo player1Character;
	public CharacterInfo player2Character;
	public AIOptions aiOptions = new AIOptions();
	public StoryModeInfo storyMode = new StoryModeInfo();
}

public static class UFE
{
	public static GlobalInfo config = new GlobalInfo();
	public static GameMode gameMode;
	public static bool paused;
	public static int storyModeResets;
	/// <summary>Set when a fight starts, cleared when it ends.</summary>
	internal static bool fighting;
	/// <summary>The scene that DefaultMainMenuScreen loads to start a fight.</summary>
	public static string battleScene = "Battle";
	/// <summary>The scenes shown when player 1 wins or loses, and the main menu that they go back to.</summary>
	public static string winScene = "Win", loseScene = "Lose", mainMenuScene = "LoadingAsync";

	public static event Action<CharacterInfo, CharacterInfo> OnGameEnds;
	public static event Action<HitBox, MoveInfo, CharacterInfo> OnHit;

	public static CharacterInfo GetPlayer1() { return config.player1Character; }
	public static CharacterInfo GetPlayer2() { return config.player2Character; }

	public static void PauseGame(bool pause)
	{
		paused = pause;
		Debug.Log("UFE: " + (pause ? "paused" : "resumed"));
	}

	public static void ResetStoryMode()
	{
		storyModeResets++;
		Debug.Log("UFE: story mode reset");
	}

	/// <summary>Host side: the fight ends, once: OnGameEnds gets winner and loser, then the result scene loads.</summary>
	public static void EndGame(bool player1Wins)
	{
		if (!fighting)
		{
			Debug.Log("UFE: no fight is on");
			return;
		}
		fighting = false;
		CharacterInfo p1 = config.player1Character, p2 = config.player2Character;
		Debug.Log("UFE: game ends, player " + (player1Wins ? 1 : 2) + " wins");
		if (OnGameEnds != null) OnGameEnds(player1Wins ? p1 : p2, player1Wins ? p2 : p1);
		Application.LoadLevel(player1Wins ? winScene : loseScene);
	}

	/// <summary>Host side: a hit lands.</summary>
	public static void Hit(HitBox hitBox, MoveInfo move, CharacterInfo hitter)
	{
		if (OnHit != null) OnHit(hitBox, move, hitter);
	}
}
