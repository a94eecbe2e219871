using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The fight: the hub's mode and difficulty menu with the fighter selection, the kept story managers,
/// the battle scene, and the win and lose screens that UFE shows when the fight ends.
/// </summary>
public static partial class Scenes
{
	static partial void RegisterFight()
	{
		Host.Scene(UFE.battleScene, Battle);
		Host.Scene(UFE.winScene, () => Result(true));
		Host.Scene(UFE.loseScene, () => Result(false));
	}

	static partial void BuildFightManagers(GameObject managers)
	{
		Child(managers, "DificultadManager").AddComponent<DificultadManager>();
		Child(managers, "AnaliticsStoryMode").AddComponent<AnaliticsStoryMode>();
		// Its Start subscribes to UFE.OnGameEnds once, and its 30 s guard spans the fights.
		Child(managers, "AddSoulstones").AddComponent<AddSoulstones>();
	}

	/// <summary>
	/// MainMenu shows the selection (question marks on both fighters, each hero's portrait with its
	/// stars); MainMenuDificultad takes the mode, the difficulty and loadModo. Opening ModoHistoria
	/// starts story mode afresh.
	/// </summary>
	static partial void BuildFightMenu(GameObject canvas)
	{
		GameObject mainMenu = Child(canvas, "MainMenu");
		GameObject seleccion = Child(mainMenu, "Seleccion");
		NullFightersAtStart nulls = seleccion.AddComponent<NullFightersAtStart>();
		nulls.p1 = Child(seleccion, "P1").AddComponent<Image>();
		nulls.p2 = Child(seleccion, "P2").AddComponent<Image>();
		nulls.Questionmark = Blank("Questionmark");
		for (int i = 0; i < Heroes.Length; i++)
		{
			GameObject slot = Child(seleccion, Heroes[i]);
			Texture2D small = UFE.config.characters[i].profilePictureSmall;
			slot.AddComponent<Image>().sprite = Sprite.Create(small, new Rect(0, 0, small.width, small.height), new Vector2(0.5f, 0.5f));
			EstrellasSeleccion stars = Child(slot, "Estrellas").AddComponent<EstrellasSeleccion>();
			stars.character = i;
			stars.Estrellas = Stars(stars.gameObject);
		}

		GameObject menu = Child(canvas, "MainMenuDificultad");
		MainMenuDificultad dificultad = menu.AddComponent<MainMenuDificultad>();
		dificultad.mainMenuScreen = menu.AddComponent<DefaultMainMenuScreen>();
		dificultad.mainMenu = mainMenu;
		menu.AddComponent<UpdateCharactersAvailable>();
		menu.AddComponent<ElegirDificultad>();
		GameObject historia = Child(menu, "ModoHistoria");
		historia.AddComponent<ResetStoryMode>();
		historia.AddComponent<ResetStoryModeStage>();
		historia.SetActive(false);
	}

	/// <summary>Each side's portrait and stars, the champion, the battle GUI and the pause panel (closed).</summary>
	static void Battle()
	{
		GameObject battle = new GameObject("Battle");
		battle.AddComponent<AjustarVida>();
		AnaliticsCustomEventMibetia screen = battle.AddComponent<AnaliticsCustomEventMibetia>();
		screen.onStart = true;
		screen.name = "Combate";

		GameObject canvas = new GameObject("Canvas");
		canvas.AddComponent<Canvas>();
		canvas.AddComponent<DefaultBattleGUI>();
		for (int p = 1; p <= 2; p++)
		{
			GameObject side = Child(canvas, "P" + p);
			side.AddComponent<Image>();
			side.AddComponent<PortraitInGame>().player1 = p == 1;
			EstrellasLoading stars = Child(side, "Estrellas").AddComponent<EstrellasLoading>();
			stars.player = p;
			stars.Estrellas = Stars(stars.gameObject);
		}
		GameObject champ = Child(canvas, "Campeon");
		champ.AddComponent<Image>();
		champ.AddComponent<LoadStoryModeChamp>();
		Child(canvas, "Pausa").AddComponent<PauseUfeOnEnable>().gameObject.SetActive(false);
	}

	/// <summary>A story win raises the story stage; both screens report the result and go back to the hub.</summary>
	static void Result(bool won)
	{
		GameObject result = new GameObject(won ? "Win" : "Lose");
		if (won) result.AddComponent<AnaliticsSendWin>();
		else result.AddComponent<AnaliticsSendLose>();
		if (won && UFE.gameMode == GameMode.StoryMode)
		{
			ModifyStoryModeStage stage = result.AddComponent<ModifyStoryModeStage>();
			stage.onStart = true;
			stage.modifier = 1;
		}
		Child(result, "Menu").AddComponent<DefaultResultScreen>();
	}

	static List<GameObject> Stars(GameObject parent)
	{
		List<GameObject> stars = new List<GameObject>();
		for (int i = 0; i < 5; i++) stars.Add(Child(parent, "Estrella" + i));
		return stars;
	}
}
