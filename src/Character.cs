using UnityEngine;

/// <summary>
/// One playable character; its level is loaded from and saved to PlayerPrefs under the object name.
/// </summary>
public class Character : MonoBehaviour
{
	//Posicion en el menu.
	public int index;
	//el nivel en el que esta. 0 bloqueado, 1-3 busqueda, 4 listo para usar.
	//el aspecto de la carta dependera del nivel.
	public int level;
	//sprite con el retrato.
	public Sprite Portraits;
	//GameObject con el personaje.
	public GameObject Prefab;
	//personaje de la tierra o planeta de esferas del dragón
	public bool Earth;
	//si es bueno o malo.
	public bool Good;
	//vez de la carta donde esta el personaje
	public Sprite PortraitInGame;

	private int lastLevel;


	public Character (int i)
	{
		index = i;
		level = 0;
	}

	void Awake()
	{
		// Key is the object name plus "NivelPersonaje", default 0.
		level = PlayerPrefs.GetInt (this.gameObject.name + "NivelPersonaje", 0);
	}

	void Update()
	{
		// Saves only when the level changed since the last save.
		if (lastLevel != level)
		{
			PlayerPrefs.SetInt (this.gameObject.name + "NivelPersonaje", level);
			lastLevel = level;
			PlayerPrefs.Save ();
		}
	}
}
