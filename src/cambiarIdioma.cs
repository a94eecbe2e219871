/*
 * Shows the flag for the current Multilenguaje language. cambiar switches between languages 0 and
 * 1, stores the choice under key_idioma, and loads Start or LoadingAsync depending on start_scene.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class cambiarIdioma : MonoBehaviour {

	public bool start_scene;
	public List<Sprite> banderas;


	private Image i;

	// Use this for initialization
	void Start () {

		i = GetComponent <Image> ();
		i.sprite = banderas [Singletone<Multilenguaje>.instance.idioma] ;
	}

	
	//Gestiona cambio de idioma
	public void cambiar(){

		Singletone<Multilenguaje>.instance.idioma = 1 - Singletone<Multilenguaje>.instance.idioma;
		PlayerPrefs.SetInt("key_idioma", Singletone<Multilenguaje>.instance.idioma);
		if (start_scene) {
			Application.LoadLevel ("Start");
		} else {
			Application.LoadLevel ("LoadingAsync");
		}

	}
}
