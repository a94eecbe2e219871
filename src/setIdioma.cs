using UnityEngine;

//El selector de idioma particular del juego
public class setIdioma : MonoBehaviour {

	public GameObject UI_idioma;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/*
	 * If button of language set is clicked, language selected is saved in Singletone<Multilenguaje>
	 * and the game is started. Game cannot be closed like this
	 * */
	public void set(int n){
		// Saves the chosen language, removes the picker and starts the game.
		Singletone<Multilenguaje>.instance.idioma = n;
		PlayerPrefs.SetInt("key_idioma", n);
		Destroy (UI_idioma);
		Application.LoadLevel ("Start");
	}
}
