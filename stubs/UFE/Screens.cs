// Stand-in for UFE's menu, battle and story screens, hit boxes and moves: only what the scripts touch.
using System.Collections.Generic;
using UnityEngine;

public class DefaultMainMenuScreen : MonoBehaviour
{
	public void GoToStoryModeScreen()
	{
		StartFight(GameMode.StoryMode, UFE.config.storyMode.selectableCharactersInStoryMode);
	}

	public void GoToVersusModeScreen()
	{
		StartFight(GameMode.VersusMode, UFE.config.storyMode.selectableCharactersInVersusMode);
	}

	/// <summary>Player 1 gets the first selectable fighter, player 2 a random one; then the battle scene loads.</summary>
	void StartFight(GameMode mode, List<int> selectable)
	{
		UFE.gameMode = mode;
		if (selectable == null || selectable.Count == 0)
		{
			Debug.Log("UFE: no selectable characters");
			return;
		}
		UFE.config.player1Character = UFE.config.characters[selectable[0]];
		UFE.config.player2Character = UFE.config.characters[selectable[Random.Range(0, selectable.Count)]];
		UFE.fighting = true;
		Application.LoadLevel(UFE.battleScene);
	}
}

public class DefaultBattleGUI : MonoBehaviour { }

/// <summary>A result screen after a fight: its button goes back to the main menu.</summary>
public class DefaultResultScreen : MonoBehaviour
{
	public void GoToMainMenu() { Application.LoadLevel(UFE.mainMenuScene); }
}

public class StoryModeTextureScreen : MonoBehaviour
{
	public bool skippable = true;
}

public class HitBoxesScript : MonoBehaviour { }

public class HitBox { }

public class MoveInfo { }
