/*
 * Button handlers: loadModo goes to the story screen and hides the main menu, or goes to the
 * versus screen with the menu left visible, depending on the flag that setModoHistoria sets.
 */
using UnityEngine;

public class MainMenuDificultad : MonoBehaviour {

	public DefaultMainMenuScreen mainMenuScreen;
	public GameObject mainMenu;
	public bool modo_historia = true;

	public void loadModo()
	{
		if (modo_historia) {
			mainMenu.SetActive(false);
			mainMenuScreen.GoToStoryModeScreen ();
		} else {
			mainMenuScreen.GoToVersusModeScreen ();
		}
	}

	public void setModoHistoria(bool m)
	{
		modo_historia = m;
	}

	public void EnableMainMenu(){
		mainMenu.SetActive (true);
	}
}
